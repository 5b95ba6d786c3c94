<%@ Page language="c#" Codebehind="QuerySubscibe.aspx.cs" AutoEventWireup="false" Inherits="Admin.SubscibeManage.QuerySubscibe" %>
<%-- Page Admin.SubscibeManage.QuerySubscibe: 订阅查询. --%>
<html><head><meta charset="utf-8"><title>订阅查询</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="SHOW_TYPE" runat="server">
<h3>订阅查询</h3>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>真实姓名</td><td><input type="text" name="tbUser"></td></tr>
<tr><td>注册日期</td><td id="TD1" runat="server"><input type="text" name="tbDataTimeStart" size="12"> 至 <input type="text" name="tbDataTimeEnd" size="12"> (yyyy-mm-dd)</td></tr>
</table>
<p><asp:Button id="query" runat="server" Text="查询" /></p>
</form>
</body></html>
