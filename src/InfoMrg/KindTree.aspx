<%@ Page language="c#" Codebehind="KindTree.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoMrg.KindTree" %>
<%-- Page Admin.InfoMrg.KindTree: 栏目. --%>
<html><head><meta charset="utf-8"><title>栏目</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<bbtree:TreeView id="TreeView1" runat="server"/>
</form>
</body></html>
