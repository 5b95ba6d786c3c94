<%@ Page language="c#" Codebehind="Review.aspx.cs" AutoEventWireup="false" Inherits="obdeza.admin.News.Review" %>
<%-- Page obdeza.admin.News.Review: 新闻审阅. --%>
<html><head><meta charset="utf-8"><title>新闻审阅</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><b>新闻审阅</b></p>
</form>
</body></html>
