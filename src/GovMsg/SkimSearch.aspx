<%@ Page language="c#" Codebehind="SkimSearch.aspx.cs" AutoEventWireup="false" Inherits="Admin.GovMsg.SkimSearch" %>
<%-- Page Admin.GovMsg.SkimSearch: 政府信息公开统计查询. --%>
<html><head><meta charset="utf-8"><title>政府信息公开统计查询</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table border="1" cellpadding="3">
	<tr><td colspan="2"><asp:Label id="lbTitleName" runat="server" /></td></tr>
	<tr><td>部门</td><td><bbsel:SelectButton id="SelectButton1" runat="server" DialogUrl="../ProceedingManager/AllDeptCentralismTree.aspx" Width="300px"></bbsel:SelectButton></td></tr>
	<tr><td>开始日期</td><td><bbtime:DatePicker id="startTime" runat="server" /></td></tr>
	<tr><td>结束日期</td><td><bbtime:DatePicker id="endTime" runat="server" /></td></tr>
	<tr><td colspan="2"><asp:Button id="Save" runat="server" Text="查询" /></td></tr>
</table>
</form>
</body></html>
