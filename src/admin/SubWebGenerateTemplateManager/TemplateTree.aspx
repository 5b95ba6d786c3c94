<%@ Page language="c#" Codebehind="TemplateTree.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.SubWebGenerateTemplateManager.TemplateTree" %>
<%-- Page Admin.admin.SubWebGenerateTemplateManager.TemplateTree: 选择模板分类. --%>
<html><head><meta charset="utf-8"><title>选择模板分类</title><script src="../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h4>选择模板分类</h4>
<bbtree:TreeView id="tvTree" runat="server" MultiSelect="False"></bbtree:TreeView>
<input type="button" value="确定" onclick="bbTreeReturn('tvTree')">
<input type="button" value="关闭" onclick="window.close()">
</form>
</body></html>
