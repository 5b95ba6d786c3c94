<%@ Page language="c#" Codebehind="editTitleModel.aspx.cs" AutoEventWireup="false" Inherits="Admin.GovMsg.EditTitleModel" %>
<%-- Page Admin.GovMsg.EditTitleModel: 修改目录模板. --%>
<html><head><meta charset="utf-8"><title>修改目录模板</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="SHOW_TYPE" runat="server">
<table border="1" cellpadding="3">
	<tr><td colspan="2">修改目录模板</td></tr>
	<tr><td>模板名称</td><td><asp:TextBox id="txtModeName" runat="server" Width="300" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtModeName" ErrorMessage="请填写模板名称" Display="Dynamic" /></td></tr>
	<tr><td>上级模板</td><td><asp:DropDownList id="ddlUpper" runat="server" /></td></tr>
	<tr><td>代码</td><td><asp:TextBox id="txtCode" runat="server" Width="300" /></td></tr>
	<tr><td>排序</td><td><asp:TextBox id="txtSequence" runat="server" Width="60" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtSequence" ErrorMessage="请填写排序" Display="Dynamic" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtSequence" ValidationExpression="\d+" ErrorMessage="排序须为数字" Display="Dynamic" /></td></tr>
	<tr><td colspan="2"><asp:Button id="success" runat="server" Text="保存" /> <input type="button" value="返回" onclick="location.href='TitleModeList.aspx'"></td></tr>
</table>
</form>
</body></html>
