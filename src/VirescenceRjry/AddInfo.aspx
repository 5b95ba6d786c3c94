<%@ Page language="c#" Codebehind="AddInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.VirescenceRjry.AddInfo" %>
<%-- Page Admin.VirescenceRjry.AddInfo: 绿化认建认养人员. --%>
<html><head><meta charset="utf-8"><title>绿化认建认养人员</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<table border="1" cellpadding="3" cellspacing="0" width="100%">
	<tr><td>姓名</td><td><asp:TextBox id="TextBoxlhrj_Name" runat="server"/><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextBoxlhrj_Name" ErrorMessage="请输入姓名" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>出生日期</td><td><bbtime:DatePicker id="TextBoxlhrj_BronDate" runat="server"/><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TextBoxlhrj_BronDate" ErrorMessage="请输入出生日期" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>性别</td><td><asp:RadioButtonList id="rbSex" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:RadioButtonList><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="rbSex" ErrorMessage="请选择性别" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>联系电话</td><td><asp:TextBox id="TextBoxlhrj_Tel" runat="server"/><asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="TextBoxlhrj_Tel" ErrorMessage="请输入联系电话" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>电子邮件</td><td><asp:TextBox id="TextBoxlhrj_Email" runat="server"/><asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="TextBoxlhrj_Email" ErrorMessage="请输入电子邮件" Display="Dynamic">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="TextBoxlhrj_Email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
	<tr><td>所在街道</td><td><asp:DropDownList id="ddlJD" runat="server">
		<asp:ListItem Value="">请选择</asp:ListItem>
		<asp:ListItem Value="徐家汇街道">徐家汇街道</asp:ListItem>
		<asp:ListItem Value="天平路街道">天平路街道</asp:ListItem>
		<asp:ListItem Value="湖南路街道">湖南路街道</asp:ListItem>
		<asp:ListItem Value="枫林路街道">枫林路街道</asp:ListItem>
		<asp:ListItem Value="斜土路街道">斜土路街道</asp:ListItem>
		<asp:ListItem Value="长桥街道">长桥街道</asp:ListItem>
		<asp:ListItem Value="田林街道">田林街道</asp:ListItem>
		<asp:ListItem Value="虹梅路街道">虹梅路街道</asp:ListItem>
		<asp:ListItem Value="康健新村街道">康健新村街道</asp:ListItem>
		<asp:ListItem Value="龙华街道">龙华街道</asp:ListItem>
		<asp:ListItem Value="漕河泾街道">漕河泾街道</asp:ListItem>
		<asp:ListItem Value="凌云路街道">凌云路街道</asp:ListItem>
		<asp:ListItem Value="华泾镇">华泾镇</asp:ListItem>
	</asp:DropDownList><asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="ddlJD" ErrorMessage="请选择所在街道" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
</table>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="true"/>
<asp:Button id="btnInsert" runat="server" Text="添加" Visible="false"/>
<asp:Button id="btnUpdate" runat="server" Text="保存" Visible="false"/>
<asp:Button id="Button2" runat="server" Text="返回" CausesValidation="false" UseSubmitBehavior="false" OnClientClick="location.href='InfoList.aspx';return false;"/>
</form>
</body></html>
