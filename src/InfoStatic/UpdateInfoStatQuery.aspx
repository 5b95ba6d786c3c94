<%@ Page language="c#" Codebehind="UpdateInfoStatQuery.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoStatic.UpdateInfoStatQuery" %>
<%-- Page Admin.InfoStatic.UpdateInfoStatQuery: 更新统计. --%>
<html><head><meta charset="utf-8"><title>更新统计</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<table border="0" cellpadding="3">
<tr><td>时间</td><td><asp:TextBox id="StartDateTiem" runat="server" Columns="12"/> 至 <asp:TextBox id="EndDateTime" runat="server" Columns="12"/> (yyyy-MM-dd) <asp:RegularExpressionValidator id="Regularexpressionvalidator4" runat="server" ControlToValidate="StartDateTiem" ValidationExpression="^\d{4}-\d{1,2}-\d{1,2}$" ErrorMessage="开始日期格式为yyyy-MM-dd" Display="Dynamic"/> <asp:RegularExpressionValidator id="Regularexpressionvalidator1" runat="server" ControlToValidate="EndDateTime" ValidationExpression="^\d{4}-\d{1,2}-\d{1,2}$" ErrorMessage="结束日期格式为yyyy-MM-dd" Display="Dynamic"/></td></tr>

</table>
<p><input type="submit" id="Query" runat="server" value="统计"/></p>
</form>
</body></html>
