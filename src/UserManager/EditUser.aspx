<%@ Page language="c#" Codebehind="EditUser.aspx.cs" AutoEventWireup="false" Inherits="Admin.UserManager.EditUser" %>
<%-- Page Admin.UserManager.EditUser: 修改用户. --%>
<html><head><meta charset="utf-8"><title>修改用户</title><script src="../js/common.js"></script>
<script>
// 企业用户才填企业机构代码、法人姓名和法人身份证
function fun(){
	var d = document.getElementById('ddluk');
	var show = d && d.value == 'o2';
	showById('rowQYJGDM', show); showById('rowFRXM', show); showById('rowFRSFZ', show);
}
function winopen(url){ window.open(url, 'repwd', 'width=420,height=300,resizable=yes'); }
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>修改用户</h3>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>用户类别</td><td><asp:DropDownList id="ddluk" runat="server" onchange="fun()" /></td></tr>
<tr><td>登录帐号 *</td><td><asp:TextBox id="txtUS_UID" runat="server" />
	<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="txtUS_UID" ErrorMessage="请输入登录帐号" Display="Dynamic">*</asp:RequiredFieldValidator>
	<asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="txtUS_UID" ValidationExpression="^[A-Za-z0-9_]{3,20}$" ErrorMessage="登录帐号为3到20位字母、数字或下划线" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
<tr><td>用户名 *</td><td><asp:TextBox id="txtUS_NICKNAME" runat="server" />
	<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="txtUS_NICKNAME" ErrorMessage="请输入用户名" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
<tr><td>密码</td><td><input type="button" id="Button1" runat="server" value="修改密码"> <asp:Button id="btnResetPwd" runat="server" Text="重设密码" CausesValidation="false" /></td></tr>
<tr><td>真实姓名 *</td><td><asp:TextBox id="txtUS_NAME" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="txtUS_NAME" ErrorMessage="请输入真实姓名" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
<tr><td>性别</td><td><asp:RadioButtonList id="RadioButtonList2" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">男</asp:ListItem><asp:ListItem Value="0">女</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="rowQYJGDM"><td>企业机构代码</td><td><asp:TextBox id="txtQYJGDM" runat="server" /></td></tr>
<tr id="rowFRXM"><td>法人姓名</td><td><asp:TextBox id="txtFRXM" runat="server" /></td></tr>
<tr id="rowFRSFZ"><td>法人身份证</td><td><asp:TextBox id="txtFRSFZ" runat="server" /></td></tr>
<tr><td>电子邮件 *</td><td><asp:TextBox id="txtUS_EMAIL" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="txtUS_EMAIL" ErrorMessage="请输入电子邮件" Display="Dynamic">*</asp:RequiredFieldValidator>
	<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtUS_EMAIL" ValidationExpression="^[\w.+-]+@[\w-]+(\.[\w-]+)+$" ErrorMessage="电子邮件格式不正确" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
<tr><td>电话</td><td><asp:TextBox id="txtUS_TEL" runat="server" /></td></tr>
<tr><td>手机 *</td><td><asp:TextBox id="txtUS_ISMOBILE" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtUS_ISMOBILE" ErrorMessage="请输入手机号码" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
<tr><td>地址</td><td><asp:TextBox id="txtUS_ADDRESS" runat="server" Width="300" /></td></tr>
<tr><td>邮编</td><td><asp:TextBox id="txtUS_ZIP" runat="server" />
	<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtUS_ZIP" ValidationExpression="^\d{6}$" ErrorMessage="邮编为6位数字" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
<tr><td>密码提示问题 *</td><td><asp:TextBox id="txtUS_QUESTION" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="txtUS_QUESTION" ErrorMessage="请输入密码提示问题" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
<tr><td>问题答案 *</td><td><asp:TextBox id="txtUS_ANSWER" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="txtUS_ANSWER" ErrorMessage="请输入问题答案" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
<tr><td>注册时间</td><td><asp:TextBox id="txtUS_REGTIME" runat="server" ReadOnly="true" /></td></tr>
<tr><td>状态</td><td><asp:RadioButtonList id="radUS_ISOK" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">激活</asp:ListItem><asp:ListItem Value="0">未激活</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<p><asp:Button id="success" runat="server" Text="保存" /> <input type="button" value="返回" onclick="location.href='VindicateUser.aspx'"></p>
<asp:Label id="Label1" runat="server" />
</form>
</body></html>
