<%@ Page language="c#" Codebehind="AppraiseSearch.aspx.cs" AutoEventWireup="false" Inherits="Admin.appraise.AppraiseSearch" %>
<%-- Page Admin.appraise.AppraiseSearch: 行风评议. --%>
<html><head><meta charset="utf-8"><title>行风评议</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>行风评议</h3>
<input type="hidden" id="SHOW_TYPE" runat="server"/>
<asp:Label id="labcongfa" runat="server"/>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>评议时间</td><td id="TD1" runat="server"><bbtime:DatePicker id="DPdatebegin" runat="server"/> 至 <bbtime:DatePicker id="DPdateend" runat="server"/></td></tr>
</table>
<asp:Button id="butAdd" runat="server" Text="统计"/>
<asp:Button id="Button1" runat="server" Text="重置"/>
</form>
</body></html>
