<%@ Page language="c#" Codebehind="AdLocation.aspx.cs" AutoEventWireup="false" Inherits="Admin.AdManage.AdLocation" %>
<%-- Page Admin.AdManage.AdLocation: 广告投放时间. --%>
<html><head><meta charset="utf-8"><title>广告投放时间</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>广告投放时间</h3>
<table border="1" cellpadding="4">
	<tr><td>投放日期</td><td><bbtime:DatePicker id="DatePicker1" runat="server"></bbtime:DatePicker></td></tr>
	<tr><td>投放时间</td><td><bbtime:DateTimePicker id="DateTimePicker1" runat="server"></bbtime:DateTimePicker></td></tr>
</table>
<a href="PositionList.aspx">广告位置列表</a>
</form>
</body></html>
