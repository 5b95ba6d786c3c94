<%@ Page language="c#" Codebehind="UserInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.UserManager.UserInfo" %>
<%-- Page Admin.admin.UserManager.UserInfo: 个人用户信息. --%>
<html><head><meta charset="utf-8"><title>个人用户信息</title><script src="../../js/common.js"></script>
<script>
function CheckForm(){
	if(document.getElementById('txtName').value.replace(/\s/g, '') == ''){ alert('请输入用户名！'); return false; }
	var p = document.getElementById('txtPwd').value, c = document.getElementById('txtConfirmPwd').value;
	if(p != c){ alert('两次输入的密码不一致！'); return false; }
	var m = document.getElementById('txtEmail').value;
	if(m != '' && !/^[\w.+-]+@[\w-]+(\.[\w-]+)+$/.test(m)){ alert('电子邮件格式不正确！'); return false; }
	return true;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head runat="server" id="Head1"/>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>用户名 *</td><td><asp:TextBox id="txtName" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox id="txtPwd" runat="server" TextMode="Password" /> <asp:Label id="lblPswMsg" runat="server">不修改密码请留空</asp:Label></td></tr>
<tr><td>确认密码</td><td><asp:TextBox id="txtConfirmPwd" runat="server" TextMode="Password" /> <asp:Label id="lblConfirmPswMsg" runat="server">不修改密码请留空</asp:Label></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox id="txtEmail" runat="server" /></td></tr>
<tr><td>性别</td><td><asp:RadioButtonList id="rbtSex" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">男</asp:ListItem><asp:ListItem Value="0">女</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>出生日期</td><td><kc:CalendarControl id="txtBirthday" runat="server" /></td></tr>
</table>
<p><asp:Button id="btnAdd" runat="server" Text="添加" /> <asp:Button id="btnModify" runat="server" Text="修改" /> <input type="button" value="返回" onclick="location.href='UserList.aspx'"></p>
</form>
</body></html>
