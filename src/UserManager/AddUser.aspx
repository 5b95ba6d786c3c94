<%@ Page language="c#" Codebehind="AddUser.aspx.cs" AutoEventWireup="false" Inherits="Admin.UserManager.AddUser" %>
<%-- Page Admin.UserManager.AddUser: 新增用户. --%>
<html><head><meta charset="utf-8"><title>新增用户</title><script src="../js/common.js"></script>
<script>
// 企业用户才填企业机构代码、法人姓名和法人身份证
function fun(){
	var d = document.getElementById('ddluk');
	var show = d && d.value == 'o2';
	showById('rowQYJGDM', show); showById('rowFRXM', show); showById('rowFRSFZ', show);
}
function checkNickName(){
	var v = document.getElementById('txtUS_NICKNAME').value;
	if(v == '' || typeof WebUI == 'undefined') return;
	WebUI.Common.AjaxMethod.IsHasNickName(v, function(res){
		document.getElementById('Label1').innerHTML = (res.value == 1) ? '该用户名已被使用' : '';
	});
}
</script></head>
<body onload="fun()">
<form id="Form1" method="post" runat="server">
<h3>新增用户</h3>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>用户类别</td><td><asp:DropDownList id="ddluk" runat="server" onchange="fun()"><asp:ListItem Value="o1">个人</asp:ListItem><asp:ListItem Value="o2">企业</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>登录帐号 *</td><td><asp:TextBox id="txtUS_UID" runat="server" />
	<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="txtUS_UID" ErrorMessage="请输入登录帐号" Display="Dynamic">*</asp:RequiredFieldValidator>
	<asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="txtUS_UID" ValidationExpression="^[A-Za-z0-9_]{3,20}$" ErrorMessage="登录帐号为3到20位字母、数字或下划线" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
<tr><td>用户名 *</td><td><asp:TextBox id="txtUS_NICKNAME" runat="server" onblur="checkNickName()" />
	<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="txtUS_NICKNAME" ErrorMessage="请输入用户名" Display="Dynamic">*</asp:RequiredFieldValidator>
	<asp:Label id="Label1" runat="server" ForeColor="Red" /></td></tr>
<tr><td>密码 *</td><td><asp:TextBox id="txtUS_PWD" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="txtUS_PWD" ErrorMessage="请输入密码" Display="Dynamic">*</asp:RequiredFieldValidator>
	<asp:Label id="Label2" runat="server">不少于6位</asp:Label></td></tr>
<tr><td>确认密码 *</td><td><asp:TextBox id="txtRePwd" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="Requiredfieldvalidator4" runat="server" ControlToValidate="txtRePwd" ErrorMessage="请确认密码" Display="Dynamic">*</asp:RequiredFieldValidator>
	<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="txtRePwd" ControlToCompare="txtUS_PWD" ErrorMessage="两次输入的密码不一致" Display="Dynamic">*</asp:CompareValidator></td></tr>
<tr><td>真实姓名 *</td><td><asp:TextBox id="txtUS_NAME" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="txtUS_NAME" ErrorMessage="请输入真实姓名" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
<tr><td>性别</td><td><asp:RadioButtonList id="RadioButtonList2" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">男</asp:ListItem><asp:ListItem Value="0">女</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="rowQYJGDM"><td><asp:Label id="Label3" runat="server">企业机构代码</asp:Label></td><td><asp:TextBox id="txtQYJGDM" runat="server" /></td></tr>
<tr id="rowFRXM"><td><asp:Label id="Label4" runat="server">法人姓名</asp:Label></td><td><asp:TextBox id="txtFRXM" runat="server" /></td></tr>
<tr id="rowFRSFZ"><td><asp:Label id="Label5" runat="server">法人身份证</asp:Label></td><td><asp:TextBox id="txtFRSFZ" runat="server" /></td></tr>
<tr><td>电子邮件 *</td><td><asp:TextBox id="txtUS_EMAIL" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="txtUS_EMAIL" ErrorMessage="请输入电子邮件" Display="Dynamic">*</asp:RequiredFieldValidator>
	<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtUS_EMAIL" ValidationExpression="^[\w.+-]+@[\w-]+(\.[\w-]+)+$" ErrorMessage="电子邮件格式不正确" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
<tr><td>电话</td><td><asp:TextBox id="txtUS_TEL" runat="server" /></td></tr>
<tr><td>手机 *</td><td><asp:TextBox id="txtUS_ISMOBILE" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator10" runat="server" ControlToValidate="txtUS_ISMOBILE" ErrorMessage="请输入手机号码" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
<tr><td>地址 *</td><td><asp:TextBox id="txtUS_ADDRESS" runat="server" Width="300" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator9" runat="server" ControlToValidate="txtUS_ADDRESS" ErrorMessage="请输入地址" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
<tr><td>邮编</td><td><asp:TextBox id="txtUS_ZIP" runat="server" />
	<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtUS_ZIP" ValidationExpression="^\d{6}$" ErrorMessage="邮编为6位数字" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
<tr><td>密码提示问题 *</td><td><asp:TextBox id="txtUS_QUESTION" runat="server" />
	<asp:RequiredFieldValidator id="Requiredfieldvalidator7" runat="server" ControlToValidate="txtUS_QUESTION" ErrorMessage="请输入密码提示问题" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
<tr><td>问题答案 *</td><td><asp:TextBox id="txtUS_ANSWER" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="txtUS_ANSWER" ErrorMessage="请输入问题答案" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
<tr><td>注册时间</td><td><asp:TextBox id="txtUS_REGTIME" runat="server" ReadOnly="true" /><asp:Label id="Label6" runat="server">保存时自动记录</asp:Label></td></tr>
<tr><td>状态</td><td><asp:RadioButtonList id="radUS_ISOK" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">激活</asp:ListItem><asp:ListItem Value="0">未激活</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="true" />
<p><asp:Button id="success" runat="server" Text="保存" /> <input type="button" value="返回" onclick="location.href='VindicateUser.aspx'"></p>
</form>
</body></html>
