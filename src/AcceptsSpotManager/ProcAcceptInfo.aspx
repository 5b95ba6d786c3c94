<%@ Page language="c#" Codebehind="ProcAcceptInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.AcceptsSpotManager.ProcAcceptInfo" %>
<%-- Page Admin.AcceptsSpotManager.ProcAcceptInfo: 受理事项. --%>
<html><head><meta charset="utf-8"><title>受理事项</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b><asp:Label id="lblAccepSortName" runat="server" />受理事项</b>&nbsp;&nbsp;
			<a href="ProcAcceptsAdd.aspx?AS_ID=<%= Server.UrlEncode(Request.QueryString["as_id"]) %>">新增受理事项</a>&nbsp;&nbsp;
			<a href="AcceptsSpotList.aspx">返回受理点列表</a></td>
		<td id="adminVisble" runat="server" align="right">
			<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True" />
			<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ImageUrl="../skin/skin1/images/delete.gif" />
		</td>
	</tr>
</table>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="False" DataKeyField="AP_ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="AP_ProcName" HeaderText="事项名称" />
		<asp:BoundColumn DataField="AT_TypeName" HeaderText="类别" />
		<asp:BoundColumn DataField="AP_ConnectionProcName" HeaderText="关联事项" />
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改" title="修改" src="../skin/skin1/images/edit.gif" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无受理事项</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
