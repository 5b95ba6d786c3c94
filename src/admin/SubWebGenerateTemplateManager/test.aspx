<%@ Page language="c#" Codebehind="test.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.SubWebGenerateTemplateManager.Test" %>
<%-- Page Admin.admin.SubWebGenerateTemplateManager.Test: 模板分类选择测试. --%>
<html><head><meta charset="utf-8"><title>模板分类选择测试</title><script src="../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<bbsel:SelectButton id="txt_TemplateSortId" runat="server" DialogUrl="TemplateTree.aspx" Width="300px"></bbsel:SelectButton>
<asp:Button id="Button1" runat="server" Text="显示所选"></asp:Button>
</form>
</body></html>
