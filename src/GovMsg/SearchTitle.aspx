<%@ Page language="c#" Codebehind="SearchTitle.aspx.cs" AutoEventWireup="false" Inherits="Admin.GovMsg.SearchTitle" %>
<%-- Page Admin.GovMsg.SearchTitle: 信息公开目录查询. --%>
<html><head><meta charset="utf-8"><title>信息公开目录查询</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="SHOW_TYPE" runat="server">
<table border="1" cellpadding="3">
	<tr><td id="TD1" runat="server" colspan="2">信息公开目录查询</td></tr>
	<tr><td>查询范围</td><td><asp:DropDownList id="ddlfrom" runat="server">
		<asp:ListItem Value="1">规划</asp:ListItem>
		<asp:ListItem Value="2">公告</asp:ListItem>
		<asp:ListItem Value="3">公众服务事项</asp:ListItem>
		<asp:ListItem Value="4">政府公报</asp:ListItem>
		<asp:ListItem Value="5">政府文件</asp:ListItem>
	</asp:DropDownList></td></tr>
	<tr><td><asp:Label id="labcongfa" runat="server">名称</asp:Label></td><td><asp:TextBox id="txtSearch" runat="server" Width="300" /></td></tr>
	<tr><td colspan="2"><asp:Button id="butcongfa" runat="server" Text="查询" /></td></tr>
</table>
</form>
</body></html>
