<%@ Page language="c#" Codebehind="TemplateAndTenplateSortTree.cs" AutoEventWireup="false" Inherits="Admin.admin.SubWebGenerateTemplateManager.TemplateAndTenplateSortTree" %>
<%-- Page Admin.admin.SubWebGenerateTemplateManager.TemplateAndTenplateSortTree: 选择模板. --%>
<html><head><meta charset="utf-8"><title>选择模板</title><script src="../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h4><asp:Label id="Title" runat="server"></asp:Label></h4>
<bbtree:TreeView id="TreeView1" runat="server" MultiSelect="False"></bbtree:TreeView>
<input type="button" value="确定" onclick="bbTreeReturn('TreeView1')">
<input type="button" value="关闭" onclick="window.close()">
</form>
</body></html>
