<%@ Page language="c#" Codebehind="NoticeAcceptList.aspx.cs" AutoEventWireup="false" Inherits="Admin.AcceptsSpotManager.NoticeAcceptList" %>
<%-- Page Admin.AcceptsSpotManager.NoticeAcceptList: 受理点公告与部门动态. --%>
<html><head><meta charset="utf-8"><title>受理点公告与部门动态</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b><asp:Label id="lblAccepSortName" runat="server" /><%= Request.QueryString["IsName"] == "1" ? "部门动态" : "公告" %></b>&nbsp;&nbsp;
			<a href="NoticeAcceptOperat.aspx?as_id=<%= Server.UrlEncode(Request.QueryString["as_id"]) %>&IsName=<%= Server.UrlEncode(Request.QueryString["IsName"]) %>">新增</a>&nbsp;&nbsp;
			<a href="AcceptsSpotList.aspx">返回受理点列表</a></td>
		<td id="adminVisble" runat="server" align="right">
			<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True" />
			<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ImageUrl="../skin/skin1/images/delete.gif" />
			<asp:ImageButton id="SortSEQUENCE" runat="server" AlternateText="排序" ImageUrl="../skin/skin1/images/sort.gif" />
		</td>
	</tr>
</table>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="False" DataKeyField="contentID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="TITLE" HeaderText="标题" />
		<asp:BoundColumn DataField="CREATETIME" HeaderText="发布时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
		<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="40" Text='<%# DataBinder.Eval(Container.DataItem, "SEQUENCE") %>' /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改" title="修改" src="../skin/skin1/images/edit.gif" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无信息</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
