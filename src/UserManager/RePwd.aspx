<%@ Page language="c#" Codebehind="RePwd.aspx.cs" AutoEventWireup="false" Inherits="Admin.UserManager.RePwd" %>
<%-- Page Admin.UserManager.RePwd: 修改密码. --%>
<html><head><meta charset="utf-8"><title>修改密码</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>修改密码</h3>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>原密码 *</td><td><asp:TextBox id="txtOldPwd" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtOldPwd" ErrorMessage="请输入原密码" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
<tr><td>新密码 *</td><td><asp:TextBox id="txtNewPwd" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtNewPwd" ErrorMessage="请输入新密码" Display="Dynamic">*</asp:RequiredFieldValidator> 不少于6位</td></tr>
<tr><td>确认新密码 *</td><td><asp:TextBox id="txtRePwd" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="txtRePwd" ErrorMessage="请确认新密码" Display="Dynamic">*</asp:RequiredFieldValidator>
	<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="txtRePwd" ControlToCompare="txtNewPwd" ErrorMessage="两次输入的新密码不一致" Display="Dynamic">*</asp:CompareValidator></td></tr>
</table>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="true" />
<p><asp:Button id="btnUpdatePwd" runat="server" Text="修改" /> <input type="button" value="关闭" onclick="window.close()"></p>
</form>
</body></html>
