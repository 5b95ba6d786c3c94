<%@ Page language="c#" Codebehind="ParentTreePage.aspx.cs" AutoEventWireup="false" Inherits="Admin.VindicateAffair.ParentTreePage" %>
<%-- Page Admin.VindicateAffair.ParentTreePage: 信箱管理. --%>
<html><head><meta charset="utf-8"><title>信箱管理</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
</form>
</body></html>
