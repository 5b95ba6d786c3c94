<%@ Page language="c#" Codebehind="Information.aspx.cs" AutoEventWireup="false" Inherits="Admin.SubscibeManage.Information" %>
<%-- Page Admin.SubscibeManage.Information: 定制情况. --%>
<html><head><meta charset="utf-8"><title>定制情况</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>定制情况</h3>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>用户名</td><td><asp:Label id="tbUS_NICKNAME" runat="server" /></td></tr>
<tr><td>真实姓名</td><td><asp:Label id="tbUS_Name" runat="server" /></td></tr>
<tr><td>注册时间</td><td><asp:Label id="tbUS_REGTIME" runat="server" /></td></tr>
<tr><td>订阅栏目</td><td><asp:Literal id="EmailOrder" runat="server" /></td></tr>
</table>
<p><input type="button" value="返回" onclick="history.back()"></p>
</form>
</body></html>
