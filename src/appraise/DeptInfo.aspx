<%@ Page language="c#" Codebehind="DeptInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.appraise.DeptInfo" %>
<%-- Page Admin.appraise.DeptInfo: 评议单位. --%>
<html><head><meta charset="utf-8"><title>评议单位</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>评议单位</h3>
<input type="hidden" id="SHOW_TYPE" runat="server"/>
<asp:Label id="labcongfa" runat="server"/>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>单位名称</td><td id="TD1" runat="server"><asp:TextBox id="txtname" runat="server" Width="300px"/>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtname" ErrorMessage="请输入单位名称" Display="Dynamic">*请输入单位名称</asp:RequiredFieldValidator></td></tr>
	<tr><td>排序号</td><td><asp:TextBox id="txtsequence" runat="server" Width="60px"/>
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="txtsequence" ErrorMessage="请输入排序号" Display="Dynamic">*请输入排序号</asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtsequence" ValidationExpression="\d+" ErrorMessage="排序号必须为数字" Display="Dynamic">*排序号必须为数字</asp:RegularExpressionValidator></td></tr>
</table>
<asp:Button id="butAdd" runat="server" Text="保存"/>
<input type="button" value="返回" onclick="location='DeptList.aspx'"/>
</form>
</body></html>
