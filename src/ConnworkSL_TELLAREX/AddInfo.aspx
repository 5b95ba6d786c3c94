<%@ Page language="c#" Codebehind="AddInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.ConnworkSL_TELLAREX.AddInfo" %>
<%-- Page Admin.ConnworkSL_TELLAREX.AddInfo: 互动采集信息. --%>
<html><head><meta charset="utf-8"><title>互动采集信息</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>互动采集信息</h3>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>姓名</td><td><asp:TextBox id="txtName" runat="server" Width="200" />
		<asp:RequiredFieldValidator id="rfvName" runat="server" ControlToValidate="txtName" Display="Dynamic" ErrorMessage="请填写姓名" /></td></tr>
	<tr><td>电话</td><td><asp:TextBox id="txtTel" runat="server" Width="200" /></td></tr>
	<tr><td>地址</td><td><asp:TextBox id="txtAddress" runat="server" Width="400" /></td></tr>
	<tr><td>电子邮件</td><td><asp:TextBox id="txtEmail" runat="server" Width="300" />
		<asp:RegularExpressionValidator id="revEmail" runat="server" ControlToValidate="txtEmail" Display="Dynamic" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确" /></td></tr>
	<tr><td>标题</td><td><asp:TextBox id="txtTite" runat="server" Width="400" />
		<asp:RequiredFieldValidator id="rfvTitle" runat="server" ControlToValidate="txtTite" Display="Dynamic" ErrorMessage="请填写标题" /></td></tr>
	<tr><td>内容</td><td><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /></td></tr>
</table>
<div>
	<asp:Button id="btnInsert" runat="server" Text="添加" Visible="false" />
	<asp:Button id="btnUpdate" runat="server" Text="保存" />
	<asp:Button id="Button2" runat="server" Text="返回" CausesValidation="false" OnClientClick="location.href='InfoList.aspx'; return false;" />
</div>
</form>
</body></html>
