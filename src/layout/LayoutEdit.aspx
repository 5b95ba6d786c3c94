<%@ Page language="c#" Codebehind="LayoutEdit.aspx.cs" AutoEventWireup="false" Inherits="Admin.layout.LayoutEdit" %>
<%-- Page Admin.layout.LayoutEdit: 修改规划. --%>
<html><head><meta charset="utf-8"><title>修改规划</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>修改规划 <a href="layoutlist.aspx">返回规划列表</a></h3>
<table border="1" cellpadding="4">
	<tr><td>上级栏目</td><td><asp:DropDownList id="ddlupper" runat="server"></asp:DropDownList></td></tr>
	<tr><td>名称</td><td><asp:TextBox id="txtnmae" runat="server" Width="400px"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtnmae" ErrorMessage="请输入名称" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>关键字</td><td><asp:TextBox id="txtkey" runat="server" Width="300px"></asp:TextBox>
		<asp:RadioButtonList id="rblKey" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">与</asp:ListItem><asp:ListItem Value="2">或</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>发布日期</td><td><bbtime:DatePicker id="dpPublishtime" runat="server"></bbtime:DatePicker></td></tr>
	<tr><td>发布部门</td><td><asp:TextBox id="txtDept" runat="server" Width="300px"></asp:TextBox></td></tr>
	<tr><td>排序号</td><td><asp:TextBox id="txtSequence" runat="server" Width="60px">0</asp:TextBox>
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtSequence" ValidationExpression="\d+" ErrorMessage="排序号须为数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>浏览次数</td><td><asp:TextBox id="txtBorwsenum" runat="server" Width="60px">0</asp:TextBox>
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtBorwsenum" ValidationExpression="\d+" ErrorMessage="浏览次数须为数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>备注</td><td><asp:TextBox id="txtExtendmemo1" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td></tr>
</table>
<asp:Button id="success" runat="server" Text="保存"></asp:Button>
<input type="hidden" id="dt_id" runat="server">
</form>
</body></html>
