<%@ Page language="c#" Codebehind="help.aspx.cs" AutoEventWireup="false" Inherits="Admin.CounterInfo.help" %>
<%-- Page Admin.CounterInfo.help: 访问统计帮助. --%>
<html><head><meta charset="utf-8"><title>访问统计帮助</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<% if (error != null && error != "") { %><p style="color:red"><%= HttpUtility.HtmlEncode(error) %></p><% } %>
<asp:Label id="msg" runat="server"/>
<p><a href="help.aspx?id=">帮助目录</a> | <a href="CountPage.aspx">统计首页</a></p>
</form>
</body>
</html>
