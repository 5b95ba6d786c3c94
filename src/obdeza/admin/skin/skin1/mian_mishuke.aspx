<%@ Page language="c#" Codebehind="mian_mishuke.aspx.cs" AutoEventWireup="false" Inherits="obdeza.admin.skin.skin1.mian_mishuke" %>
<%-- Page obdeza.admin.skin.skin1.mian_mishuke: 我的权限. --%>
<html><head><meta charset="utf-8"><title>我的权限</title></head>
<body>
<form id="Form1" method="post" runat="server">
<b>我的权限</b>
<asp:DataList id="DataList1" runat="server" RepeatColumns="3" CellPadding="4">
	<ItemTemplate><%# DataBinder.Eval(Container.DataItem, "name") %> (<%# DataBinder.Eval(Container.DataItem, "id") %>)</ItemTemplate>
</asp:DataList>
</form>
</body></html>
