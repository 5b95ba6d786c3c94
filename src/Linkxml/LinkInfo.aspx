<%@ Page language="c#" Codebehind="LinkInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.Linkxml.LinkInfo" %>
<%-- Page Admin.Linkxml.LinkInfo: 按日期段生成链接XML. --%>
<html><head><meta charset="utf-8"><title>按日期段生成链接XML</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>按日期段生成链接XML</h3>
<table border="0" cellpadding="3">
<tr><td>开始日期</td><td><bbtime:DatePicker id="dpBegin" runat="server"/></td></tr>
<tr><td>结束日期</td><td><bbtime:DatePicker id="dpEnd" runat="server"/></td></tr>
</table>
<p><input type="submit" id="Submit1" runat="server" value="生成"/> <a href="Linklist.aspx">返回列表</a></p>
</form>
</body></html>
