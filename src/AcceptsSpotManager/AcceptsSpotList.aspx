<%@ Page language="c#" Codebehind="AcceptsSpotList.aspx.cs" AutoEventWireup="false" Inherits="Admin.AcceptsSpotManager.AcceptsSpotList" %>
<%-- Page Admin.AcceptsSpotManager.AcceptsSpotList: 受理点列表. --%>
<html><head><meta charset="utf-8"><title>受理点列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>网下受理点管理</b>&nbsp;&nbsp;<a href="AcceptsSpotAdd.aspx">新增受理点</a>&nbsp;&nbsp;<a href="TypeProcList.aspx">受理事项类别</a></td>
		<td id="adminVisble" runat="server" align="right">
			<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True" />
			<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ImageUrl="../skin/skin1/images/delete.gif" />
			<asp:ImageButton id="SortSEQUENCE" runat="server" AlternateText="排序" ImageUrl="../skin/skin1/images/sort.gif" />
		</td>
	</tr>
</table>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="False" DataKeyField="AS_ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="AS_Name" HeaderText="受理点名称" />
		<asp:BoundColumn DataField="AS_Address" HeaderText="地址" />
		<asp:BoundColumn DataField="AS_Tel" HeaderText="电话" />
		<asp:BoundColumn DataField="AS_DeptName" HeaderText="所属部门" />
		<asp:BoundColumn DataField="AS_TypeName" HeaderText="类型" />
		<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="40" Text='<%# DataBinder.Eval(Container.DataItem, "AS_SEQUENCE", "{0:0.##}") %>' /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="操作"><ItemTemplate>
			<img id="EditButton" runat="server" alt="修改" title="修改" src="../skin/skin1/images/edit.gif" />
			<img id="gonggao" runat="server" alt="公告" title="公告" src="../skin/skin1/images/notice.gif" />
			<img id="tbts" runat="server" alt="部门动态" title="部门动态" src="../skin/skin1/images/news.gif" />
			<img id="btnflfg" runat="server" alt="受理事项" title="受理事项" src="../skin/skin1/images/proc.gif" />
		</ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无受理点</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
