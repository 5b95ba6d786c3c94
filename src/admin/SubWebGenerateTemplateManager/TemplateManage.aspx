<%@ Page language="c#" Codebehind="TemplateManage.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.SubWebGenerateTemplateManager.TemplateManage" %>
<%-- Page Admin.admin.SubWebGenerateTemplateManager.TemplateManage: 模板管理. --%>
<html><head><meta charset="utf-8"><title>模板管理</title></head>
<frameset cols="240,*">
	<frame name="left" src="TemplateTreeInfo.aspx">
	<frame name="right" src="TemplateList.aspx?TemplateSortId=1">
</frameset>
</html>
