<%@ Page language="c#" Codebehind="TemplateSortManager.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.SubWebGenerateTemplateManager.TemplateSortManager" %>
<%-- Page Admin.admin.SubWebGenerateTemplateManager.TemplateSortManager: 模板分类管理. --%>
<html><head><meta charset="utf-8"><title>模板分类管理</title></head>
<frameset cols="240,*">
	<frame name="left" src="mainTemplateTree.aspx">
	<frame name="right" src="TemplateSortList.aspx?parentId=1">
</frameset>
</html>
