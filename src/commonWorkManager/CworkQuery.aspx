<%@ Page language="c#" Codebehind="CworkQuery.aspx.cs" AutoEventWireup="false" Inherits="Admin.commonWorkManager.CworkQuery" %>
<%-- Page Admin.commonWorkManager.CworkQuery: 查询常用办事. --%>
<html><head><meta charset="utf-8"><title>查询常用办事</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>查询常用办事</h3>
<table border="1" cellspacing="0" cellpadding="4">
	<tr><td>办事名称</td><td><asp:TextBox id="txt_workName" runat="server" Width="300px"></asp:TextBox></td></tr>
	<tr><td>服务对象</td><td><asp:DropDownList id="ddl_userKind" runat="server"></asp:DropDownList></td></tr>
	<tr><td>只查启用的</td><td><input type="checkbox" id="Checkbox1" runat="server"></td></tr>
	<tr><td colspan="2"><input type="submit" id="Submit1" runat="server" value="查询"></td></tr>
</table>
</form>
</body></html>
