<%@ Page language="c#" Codebehind="TypeProcList.cs" AutoEventWireup="false" Inherits="Admin.AcceptsSpotManager.TypeProcList" %>
<%-- Page Admin.AcceptsSpotManager.TypeProcList: 受理事项类别. --%>
<html><head><meta charset="utf-8"><title>受理事项类别</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>受理事项类别</b>&nbsp;&nbsp;<a href="TypeProcOperat.aspx">新增类别</a>&nbsp;&nbsp;<a href="AcceptsSpotList.aspx">受理点列表</a></td>
		<td id="adminVisble" runat="server" align="right">
			<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True" />
			<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ImageUrl="../skin/skin1/images/delete.gif" />
			<asp:ImageButton id="SortSEQUENCE" runat="server" AlternateText="排序" ImageUrl="../skin/skin1/images/sort.gif" />
		</td>
	</tr>
</table>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="False" DataKeyField="AT_ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="AT_TypeName" HeaderText="类别名称" />
		<asp:BoundColumn DataField="AT_AS_NAME" HeaderText="受理点" />
		<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="40" Text='<%# DataBinder.Eval(Container.DataItem, "AT_SEQUENCE", "{0:0}") %>' /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改" title="修改" src="../skin/skin1/images/edit.gif" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无类别</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
