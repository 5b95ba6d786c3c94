<%@ Page language="c#" Codebehind="TemplateSortInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.SubWebGenerateTemplateManager.TemplateSortInfo" %>
<%-- Page Admin.admin.SubWebGenerateTemplateManager.TemplateSortInfo: 模板分类. --%>
<html><head><meta charset="utf-8"><title>模板分类</title><script src="../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="lblTitle" runat="server">新增</asp:Label>模板分类</h3>
<table border="1" cellspacing="0" cellpadding="4">
	<tr><td>分类名称</td><td><asp:TextBox id="txt_Name" runat="server" Width="300px"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txt_Name" ErrorMessage="请填写分类名称" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>分类代号</td><td><asp:TextBox id="txt_Code" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="codeValidator" runat="server" ControlToValidate="txt_Code" ErrorMessage="请填写分类代号" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>上级分类</td><td><bbsel:SelectButton id="txt_UpperId" runat="server" DialogUrl="TemplateTree.aspx" Readonly="True" Width="300px"></bbsel:SelectButton></td></tr>
	<tr><td>排序号</td><td><asp:TextBox id="txt_Sequence" runat="server"></asp:TextBox>
		<asp:RegularExpressionValidator id="orderValidator" runat="server" ControlToValidate="txt_Sequence" ValidationExpression="\d+(\.\d+)?" ErrorMessage="排序号须为数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>公开</td><td><asp:CheckBox id="cbx_ispublic" runat="server" Text="前台编辑界面可用" Checked="True"></asp:CheckBox></td></tr>
</table>
<input type="hidden" id="PARENTID" runat="server">
<input type="submit" id="btnsubmit" runat="server" value="新增" CausesValidation="false" onclick="return Page_ClientValidate();">
<input type="button" value="返回" onclick="history.back()">
</form>
</body></html>
