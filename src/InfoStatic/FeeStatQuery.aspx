<%@ Page language="c#" Codebehind="FeeStatQuery.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoStatic.FeeStatQuery" %>
<%-- Page Admin.InfoStatic.FeeStatQuery: 收费统计. --%>
<html><head><meta charset="utf-8"><title>收费统计</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<table border="0" cellpadding="3">
<tr><td>时间</td><td><asp:TextBox id="StartDateTiem" runat="server" Columns="12"/> 至 <asp:TextBox id="EndDateTime" runat="server" Columns="12"/> (yyyy-MM-dd)</td></tr>
<tr><td>作者</td><td><bbsel:SelectButton id="SelectChecker" runat="server" DialogUrl="../InfoMrg/AuthorTree.aspx"/> (不选为全部)</td></tr>
</table>
<p><input type="button" id="Query" runat="server" value="统计"/></p>
</form>
</body></html>
