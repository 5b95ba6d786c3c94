<%@ Page language="c#" Codebehind="LinkxmlProcees.aspx.cs" AutoEventWireup="false" Inherits="Admin.Linkxml.LinkxmlProcees" %>
<%-- Page Admin.Linkxml.LinkxmlProcees: 生成链接XML. --%>
<html><head><meta charset="utf-8"><title>生成链接XML</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<p>正在生成链接XML……</p>
<div style="display:none"><asp:TextBox id="TextBox1" runat="server" Visible="false"/><asp:Button id="Button1" runat="server" Visible="false"/></div>
</form>
</body></html>
