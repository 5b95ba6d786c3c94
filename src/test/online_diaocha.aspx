<%@ Page language="c#" Codebehind="online_diaocha.aspx.cs" AutoEventWireup="false" Inherits="Admin.test.online_diaocha" %>
<%-- Page Admin.test.online_diaocha: 网上调查. --%>
<%@ Register TagPrefix="ucm" TagName="Vote" Src="Vote.ascx" %>
<html><head><meta charset="utf-8"><title>网上调查</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>网上调查</h3>
<ucm:Vote id="Vote1" runat="server"/>
</form>
</body></html>
