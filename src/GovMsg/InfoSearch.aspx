<%@ Page language="c#" Codebehind="InfoSearch.aspx.cs" AutoEventWireup="false" Inherits="Admin.GovMsg.InfoSearch" %>
<%-- Page Admin.GovMsg.InfoSearch: 公开信息查询. --%>
<html><head><meta charset="utf-8"><title>公开信息查询</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table border="1" cellpadding="3">
	<tr><td><asp:Label id="labName" runat="server">部门</asp:Label></td><td><asp:DropDownList id="DDLDept" runat="server" /></td></tr>
	<tr><td><asp:Label id="labTime" runat="server">日期</asp:Label></td><td>从 <bbtime:DatePicker id="DPAward" runat="server" /> 到 <bbtime:DatePicker id="DPClose" runat="server" /></td></tr>
	<tr><td colspan="2"><asp:Button id="butSearch" runat="server" Text="查询" /> <asp:Button id="butClear" runat="server" Text="清空" CausesValidation="false" /></td></tr>
</table>
</form>
</body></html>
