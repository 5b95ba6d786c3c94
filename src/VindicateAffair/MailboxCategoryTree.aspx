<%@ Page language="c#" Codebehind="MailboxCategoryTree.aspx.cs" AutoEventWireup="false" Inherits="Admin.VindicateAffair.MailboxCategoryTree" %>
<%-- Page Admin.VindicateAffair.MailboxCategoryTree: 信箱分类. --%>
<html><head><meta charset="utf-8"><title>信箱分类</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<bbtree:TreeView id="tvTree" runat="server" MultiSelect="false" />
</form>
</body></html>
