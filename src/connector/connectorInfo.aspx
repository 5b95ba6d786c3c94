<%@ Page language="c#" Codebehind="connectorInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.connector.connectorInfo" %>
<%-- Page Admin.connector.connectorInfo: 联系人. --%>
<html><head><meta charset="utf-8"><title>联系人</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="hidPwd" runat="server">
<h3><asp:Label id="labtitle" runat="server" /></h3>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>姓名</td><td><asp:TextBox id="txtnmae" runat="server" Width="200" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtnmae" Display="Dynamic" ErrorMessage="请填写姓名" /></td></tr>
	<tr><td>部门</td><td><asp:DropDownList id="ddldept" runat="server" /></td></tr>
	<tr><td>联系人类别</td><td><asp:DropDownList id="ddlconnev" runat="server">
		<asp:ListItem Value="分管领导">分管领导</asp:ListItem>
		<asp:ListItem Value="部门负责人">部门负责人</asp:ListItem>
		<asp:ListItem Value="联系人" Selected="True">联系人</asp:ListItem>
	</asp:DropDownList></td></tr>
	<tr><td>帐号</td><td><asp:TextBox id="txtuid" runat="server" Width="200" /></td></tr>
	<tr><td>密码</td><td><asp:TextBox id="txtpass" runat="server" Width="200" onchange="document.getElementById('hidPwd').value=this.value;" /></td></tr>
	<tr><td>电话</td><td><asp:TextBox id="txttel" runat="server" Width="200" /></td></tr>
	<tr><td>电子邮件</td><td><asp:TextBox id="txtemail" runat="server" Width="300" /></td></tr>
	<tr><td>排序</td><td><asp:TextBox id="txtsequence" runat="server" Width="60" Text="0" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtsequence" Display="Dynamic" ErrorMessage="请填写排序号" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtsequence" Display="Dynamic" ValidationExpression="\d+" ErrorMessage="排序号须为数字" /></td></tr>
</table>
<div>
	<asp:Button id="success" runat="server" Text="保存" />
	<input type="button" value="返回" onclick="location.href='connectorList.aspx'">
</div>
</form>
</body></html>
