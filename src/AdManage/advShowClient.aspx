<%@ Page language="c#" Codebehind="advShowClient.aspx.cs" AutoEventWireup="false" Inherits="Admin.AdManage.advShowClient" %>
<%-- Page Admin.AdManage.advShowClient: 广告预览. --%>
<html><head><meta charset="utf-8"><title>广告预览</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>广告预览 (位置代码 home_float)</h3>
<asp:Label id="qq" runat="server"></asp:Label>
<%= aaa %>
</form>
</body></html>
