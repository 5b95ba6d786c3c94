<%@ Page language="c#" Codebehind="index.aspx.cs" AutoEventWireup="false" Inherits="obdeza.admin.News.ndex" %>
<%-- Page obdeza.admin.News.ndex: 新闻中心. --%>
<html><head><meta charset="utf-8"><title>新闻中心</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><b>新闻中心</b></p>
</form>
</body></html>
