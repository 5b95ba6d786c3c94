<%@ Page language="c#" Codebehind="greenchannelSearch.aspx.cs" AutoEventWireup="false" Inherits="Admin.GreenChannelManager.greenchannelSearch" %>
<%-- Page Admin.GreenChannelManager.greenchannelSearch: 绿色通道申请查询. --%>
<html><head><meta charset="utf-8"><title>绿色通道申请查询</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>绿色通道申请查询</h3>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>部门</td><td><bbsel:SelectButton id="SelectButton1" runat="server" DialogUrl="../ProceedingManager/AllDeptCentralismTree.aspx" /></td></tr>
	<tr><td>事项</td><td><asp:DropDownList id="ddl_procName" runat="server" /></td></tr>
	<tr><td>申请人</td><td><asp:TextBox id="txtWO_APPLYPEOPLE" runat="server" /></td></tr>
	<tr><td>申请时间</td><td>从 <bbtime:DatePicker id="dpBegin" runat="server" /> 到 <bbtime:DatePicker id="dpEnd" runat="server" /></td></tr>
	<tr><td>状态</td><td><asp:RadioButtonList id="rbStatus" runat="server" RepeatDirection="Horizontal">
		<asp:ListItem Value="" Selected="True">全部</asp:ListItem>
		<asp:ListItem Value="0">未签收</asp:ListItem>
		<asp:ListItem Value="1">已签收</asp:ListItem>
		<asp:ListItem Value="2">已处理</asp:ListItem>
		<asp:ListItem Value="3">已退件</asp:ListItem>
	</asp:RadioButtonList></td></tr>
</table>
<p><input type="submit" id="Submit1" runat="server" value="查询" /> <input type="button" value="返回" onclick="window.location='greenchannelList.aspx'" /></p>
</form>
</body></html>
