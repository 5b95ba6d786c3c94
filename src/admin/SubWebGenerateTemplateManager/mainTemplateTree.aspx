<%@ Page language="c#" Codebehind="mainTemplateTree.cs" AutoEventWireup="false" Inherits="Admin.admin.SubWebGenerateTemplateManager.mainTemplateTree" %>
<%-- Page Admin.admin.SubWebGenerateTemplateManager.mainTemplateTree: 模板分类. --%>
<html><head><meta charset="utf-8"><title>模板分类</title><script src="../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<bbtree:TreeView id="tvTree" runat="server"></bbtree:TreeView>
</form>
</body></html>
