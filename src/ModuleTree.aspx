<%@ Page language="c#" Codebehind="ModuleTree.aspx.cs" AutoEventWireup="false" Inherits="Admin.ModuleTree" %>
<%-- Page Admin.ModuleTree: 模块树. --%>
<html><head><meta charset="utf-8"><title>模块树</title><script src="js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<bbtree:TreeView id="TreeView1" runat="server"></bbtree:TreeView>

</form>
</body></html>
