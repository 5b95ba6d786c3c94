<%@ Page language="c#" Codebehind="ProceedLawInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.ProceedingManager.ProceedLawInfo" %>
<%-- Page Admin.ProceedingManager.ProceedLawInfo: 事项的法律法规. --%>
<html><head><meta charset="utf-8"><title>事项的法律法规</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>事项的法律法规</h3>
<input type="hidden" id="Subject_ID" runat="server"><input type="hidden" id="Subject_Name" runat="server">
<p>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"></asp:CheckBox>
	<asp:ImageButton id="SortAdd" runat="server" AlternateText="添加" ImageUrl="../skin/skin1/images/add.gif" OnClientClick="window.location='proceedingLawAdd.aspx'+window.location.search;return false;"></asp:ImageButton>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
	<asp:ImageButton id="SortSEQUENCE" runat="server" AlternateText="保存排序" Visible="false"></asp:ImageButton>
	<input type="button" value="返回事项列表" onclick="window.location='proceedingList.aspx'">
</p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="PL_ID" Width="100%" CellPadding="3">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="PR_NAME" HeaderText="事项名称"></asp:BoundColumn>
		<asp:BoundColumn DataField="CONTENTID" HeaderText="法规编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="CT_TITLE" HeaderText="法律法规"></asp:BoundColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无相关法律法规</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
</form>
</body></html>
