<%@ Page language="c#" Codebehind="AddMailboxWithoutFrame.aspx.cs" AutoEventWireup="false" Inherits="Admin.MailManage.AddMailboxWithoutFrame" %>
<%-- Page Admin.MailManage.AddMailboxWithoutFrame: 新增邮箱. --%>
<html><head><meta charset="utf-8"><title>新增邮箱</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="CategoryId" runat="server">
<table border="1" cellpadding="4" cellspacing="0">
<tr><td>姓名</td><td><asp:TextBox id="tbName" runat="server" MaxLength="100" />
	<asp:RequiredFieldValidator id="validatorName" runat="server" ControlToValidate="tbName" ErrorMessage="请填写姓名" Display="Dynamic" /></td></tr>
<tr><td>用户编号</td><td><asp:TextBox id="tbNameId" runat="server" Width="100" />
	<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="tbNameId" ValidationExpression="\d{1,9}" ErrorMessage="用户编号必须为数字" Display="Dynamic" /></td></tr>
<tr><td>部门</td><td><asp:TextBox id="tbDept" runat="server" MaxLength="200" /></td></tr>
<tr><td>部门编号</td><td><asp:TextBox id="tbDeptId" runat="server" Width="100" />
	<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="tbDeptId" ValidationExpression="\d{1,9}" ErrorMessage="部门编号必须为数字" Display="Dynamic" /></td></tr>
<tr><td>邮箱分类</td><td><bbsel:SelectButton id="sbCategory" runat="server" DialogUrl="SelectSubject.aspx" Readonly="true" />
	<asp:Label id="lbCategoryIsNull" runat="server" Visible="false" ForeColor="Red">请选择邮箱分类</asp:Label></td></tr>
<tr><td>职务</td><td><asp:TextBox id="tbPosition" runat="server" MaxLength="200" /></td></tr>
<tr><td>排列顺序</td><td><asp:TextBox id="tbSequence" runat="server" Width="60" />
	<asp:RegularExpressionValidator id="orderValidator" runat="server" ControlToValidate="tbSequence" ValidationExpression="\d{1,9}" ErrorMessage="排列顺序必须为数字" Display="Dynamic" /></td></tr>
<tr><td>分管工作</td><td><textarea id="taJob" runat="server" rows="3" cols="50"></textarea></td></tr>
<tr><td>简历</td><td><textarea id="taResume" runat="server" rows="5" cols="50"></textarea></td></tr>
<tr><td>照片</td><td><bbup:MultiFileUpload id="Attacher" runat="server" /></td></tr>
</table>
<div><asp:Button id="BtnAdd" runat="server" Text="保存" /><asp:Button id="btnOk" runat="server" Text="保存" Visible="false" /> <input type="button" value="返回" onclick="history.back()"></div>
</form>
</body></html>
