<%@ Page language="c#" Codebehind="MailTree.aspx.cs" AutoEventWireup="false" Inherits="Admin.MailManage.MailTree" %>
<%-- Page Admin.MailManage.MailTree: 邮箱分类. --%>
<html><head><meta charset="utf-8"><title>邮箱分类</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<bbtree:TreeView id="tvTree" runat="server" MultiSelect="false" />
</form>
</body></html>
