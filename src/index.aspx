<%@ Page language="c#" Codebehind="index.aspx.cs" AutoEventWireup="false" Inherits="Admin.index" %>
<%-- Page Admin.index: 网站管理系统 - 登录. --%>
<html><head><meta charset="utf-8"><title>网站管理系统 - 登录</title><script src="js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table style="margin:120px auto 0 auto" cellpadding="6">
	<tr><td colspan="2"><h2>网站管理系统</h2></td></tr>
	<tr><td>用户名：</td><td><asp:TextBox id="txtAccount" runat="server" Width="180px" /></td></tr>
	<tr><td>密&nbsp;&nbsp;码：</td><td><asp:TextBox id="txtPassword" runat="server" TextMode="Password" Width="180px" /></td></tr>
	<tr><td></td><td><asp:Button id="btnLogin" runat="server" Text="登 录" /></td></tr>
	<tr><td></td><td><asp:Label id="lblMessage" runat="server" ForeColor="Red" EnableViewState="false" /></td></tr>
</table>
</form>
</body></html>
