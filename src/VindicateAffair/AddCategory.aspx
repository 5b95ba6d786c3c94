<%@ Page language="c#" Codebehind="AddCategory.aspx.cs" AutoEventWireup="false" Inherits="Admin.VindicateAffair.AddCategory" %>
<%-- Page Admin.VindicateAffair.AddCategory: 新增分类. --%>
<html><head><meta charset="utf-8"><title>新增分类</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="PARENTID" runat="server">
<table border="1" cellpadding="4" cellspacing="0">
<tr><td>上级分类</td><td><bbsel:SelectButton id="tbParent" runat="server" DialogUrl="MailBoxSelectTree.aspx" Readonly="true" /></td></tr>
<tr><td>分类名称</td><td><asp:TextBox id="tbName" runat="server" MaxLength="100" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="tbName" ErrorMessage="请填写分类名称" Display="Dynamic" /></td></tr>
<tr><td>代号</td><td><asp:TextBox id="tbCode" runat="server" MaxLength="50" />
	<asp:RequiredFieldValidator id="codeValidator" runat="server" ControlToValidate="tbCode" ErrorMessage="请填写代号" Display="Dynamic" /></td></tr>
<tr><td>排列顺序</td><td><asp:TextBox id="tbSequence" runat="server" Width="60" />
	<asp:RegularExpressionValidator id="orderValidator" runat="server" ControlToValidate="tbSequence" ValidationExpression="\d{1,9}" ErrorMessage="排列顺序必须为数字" Display="Dynamic" /></td></tr>
</table>
<div><asp:Button id="BtnAdd" runat="server" Text="保存" /> <input type="button" value="返回" onclick="history.back()"></div>
</form>
</body></html>
