<%@ Page language="c#" Codebehind="Detail.aspx.cs" AutoEventWireup="false" Inherits="Admin.News.Detail" %>
<%-- Page Admin.News.Detail: 新闻. --%>
<html><head><meta charset="utf-8"><title>新闻</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:ImageButton id="ImageButton1" runat="server" AlternateText="返回" Visible="False" />
</form>
</body></html>
