<%@ Page language="c#" Codebehind="SortWorkModify.aspx.cs" AutoEventWireup="false" Inherits="Admin.SortWorkManager.SortWorkModify" %>
<%-- Page Admin.SortWorkManager.SortWorkModify: 修改事项分类. --%>
<html><head><meta charset="utf-8"><title>修改事项分类</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>修改事项分类</h3>
<table border="1" cellspacing="0" cellpadding="4">
	<tr><td>分类名称</td><td><asp:TextBox id="txt_sortName" runat="server" Width="300px" MaxLength="200"></asp:TextBox>
		<asp:RequiredFieldValidator id="Requiredfieldvalidator51" runat="server" ControlToValidate="txt_sortName" ErrorMessage="请输入分类名称" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>排序号</td><td><asp:TextBox id="txt_SORT" runat="server" Width="80px"></asp:TextBox>
		<asp:RequiredFieldValidator id="Requiredfieldvalidator32" runat="server" ControlToValidate="txt_SORT" ErrorMessage="请输入排序号" Display="Dynamic"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="Regularexpressionvalidator3" runat="server" ControlToValidate="txt_SORT" ValidationExpression="\d{1,9}" ErrorMessage="排序号只能是数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td colspan="2"><input type="submit" id="Submit1" runat="server" value="保存">
		<input type="button" value="返回" onclick="window.location='SortWorkList.aspx'"></td></tr>
</table>
<asp:Panel id="pnlUnused" runat="server" Visible="false">
	<asp:Label id="lbCode" runat="server"></asp:Label>
	<asp:TextBox id="TxtNAME" runat="server"></asp:TextBox>
	<asp:TextBox id="bussinessType" runat="server"></asp:TextBox>
	<asp:TextBox id="SetCount" runat="server"></asp:TextBox>
	<asp:TextBox id="Area" runat="server"></asp:TextBox>
	<asp:TextBox id="Money" runat="server"></asp:TextBox>
	<asp:TextBox id="Memo" runat="server"></asp:TextBox>
	<asp:TextBox id="TxtDateTime1" runat="server"></asp:TextBox>
	<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="Area" ValidationExpression="\d*"></asp:RegularExpressionValidator>
	<asp:RegularExpressionValidator id="Regularexpressionvalidator2" runat="server" ControlToValidate="Money" ValidationExpression="\d*"></asp:RegularExpressionValidator>
	<asp:RequiredFieldValidator id="Requiredfieldvalidator43" runat="server" ControlToValidate="Memo"></asp:RequiredFieldValidator>
	<asp:Button id="success" runat="server" Text="确定"></asp:Button>
</asp:Panel>
</form>
</body></html>
