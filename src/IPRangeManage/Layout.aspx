<%@ Page language="c#" Codebehind="Layout.aspx.cs" AutoEventWireup="false" Inherits="Admin.IPRangeManage.LayoutInfo" %>
<%-- Page Admin.IPRangeManage.LayoutInfo: IP段信息. --%>
<html><head><meta charset="utf-8"><title>IP段信息</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>IP段信息</h3>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>部门 *</td><td><bbsel:SelectButton id="SelectDept" runat="server" DialogUrl="../ProceedingManager/AllDeptCentralismTree.aspx" />
	<asp:DropDownList id="ddlDept" runat="server" Visible="false" /></td></tr>
<tr><td>起始IP *</td><td><asp:TextBox id="TextBox1" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入起始IP" Display="Dynamic">请输入起始IP</asp:RequiredFieldValidator>
	<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox1" ValidationExpression="^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$" ErrorMessage="IP格式不正确" Display="Dynamic">IP格式不正确</asp:RegularExpressionValidator></td></tr>
<tr><td>结束IP *</td><td><asp:TextBox id="TextBox2" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请输入结束IP" Display="Dynamic">请输入结束IP</asp:RequiredFieldValidator>
	<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox2" ValidationExpression="^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$" ErrorMessage="IP格式不正确" Display="Dynamic">IP格式不正确</asp:RegularExpressionValidator></td></tr>
<tr><td>是否限制</td><td><asp:DropDownList id="ddlislimit" runat="server"><asp:ListItem Value="1">限制</asp:ListItem><asp:ListItem Value="0">不限制</asp:ListItem></asp:DropDownList></td></tr>
</table>
<p><asp:Button id="bntOK" runat="server" Text="保存" /> <input type="button" value="返回" onclick="location.href='IPRangeList.aspx'"></p>
</form>
</body></html>
