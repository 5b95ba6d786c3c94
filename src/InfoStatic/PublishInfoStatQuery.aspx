<%@ Page language="c#" Codebehind="PublishInfoStatQuery.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoStatic.PublishInfoStatQuery" %>
<%-- Page Admin.InfoStatic.PublishInfoStatQuery: 发布统计. --%>
<html><head><meta charset="utf-8"><title>发布统计</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<table border="0" cellpadding="3">
<tr><td>时间</td><td><asp:TextBox id="StartDateTiem" runat="server" Columns="12"/> 至 <asp:TextBox id="EndDateTime" runat="server" Columns="12"/> (yyyy-MM-dd)</td></tr>

</table>
<p><input type="button" id="Query" runat="server" value="统计"/></p>
</form>
</body></html>
