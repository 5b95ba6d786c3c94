<%@ Page language="c#" Codebehind="SubjectTree.aspx.cs" AutoEventWireup="false" Inherits="Admin.SubjectTree" %>
<%-- Page Admin.SubjectTree: 栏目树. --%>
<html><head><meta charset="utf-8"><title>栏目树</title><script src="js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<bbtree:TreeView id="TreeView1" runat="server"></bbtree:TreeView>

</form>
</body></html>
