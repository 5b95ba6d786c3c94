<%@ Page language="c#" Codebehind="connectorSearch.aspx.cs" AutoEventWireup="false" Inherits="Admin.connector.connectorSearch" %>
<%-- Page Admin.connector.connectorSearch: 联系人查询. --%>
<html><head><meta charset="utf-8"><title>联系人查询</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>联系人查询</h3>
<table border="1" cellpadding="3" cellspacing="0">
	<tr id="trSLBM" runat="server"><td>部门</td><td><asp:TextBox id="txtDept" runat="server" Width="240" /></td></tr>
	<tr><td>姓名</td><td><asp:TextBox id="txtName" runat="server" Width="160" /></td></tr>
	<tr><td colspan="2"><input type="submit" id="Submit1" runat="server" value="查询"> <a href="connectorList.aspx">返回列表</a></td></tr>
</table>
</form>
</body></html>
