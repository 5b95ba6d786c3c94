<%@ Page language="c#" Codebehind="cworkadd.aspx.cs" AutoEventWireup="false" Inherits="Admin.commonWorkManager.CworkAdd" %>
<%-- Page Admin.commonWorkManager.CworkAdd: 添加常用办事. --%>
<html><head><meta charset="utf-8"><title>添加常用办事</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>添加常用办事</h3>
<table border="1" cellspacing="0" cellpadding="4">
	<tr><td>办事名称</td><td><asp:TextBox id="txt_workName" runat="server" Width="300px" MaxLength="200"></asp:TextBox>
		<asp:RequiredFieldValidator id="rfvName" runat="server" ControlToValidate="txt_workName" ErrorMessage="请输入办事名称" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>服务对象</td><td><asp:DropDownList id="ddl_userKind" runat="server"></asp:DropDownList></td></tr>
	<tr><td>排序号</td><td><asp:TextBox id="txt_SORT" runat="server" Width="80px">0</asp:TextBox>
		<asp:RequiredFieldValidator id="rfvSort" runat="server" ControlToValidate="txt_SORT" ErrorMessage="请输入排序号" Display="Dynamic"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="revSort" runat="server" ControlToValidate="txt_SORT" ValidationExpression="\d{1,9}" ErrorMessage="排序号只能是数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>启用</td><td><input type="checkbox" id="Checkbox1" runat="server" checked></td></tr>
	<tr><td colspan="2"><input type="submit" id="Submit1" runat="server" value="保存">
		<input type="button" value="返回" onclick="window.location='cworklist.aspx'"></td></tr>
</table>
</form>
</body></html>
