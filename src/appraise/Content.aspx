<%@ Page language="c#" Codebehind="Content.aspx.cs" AutoEventWireup="false" Inherits="Admin.appraise.Content" %>
<%-- Page Admin.appraise.Content: 评议意见. --%>
<html><head><meta charset="utf-8"><title>评议意见</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>评议意见</h3>
<input type="hidden" id="SHOW_TYPE" runat="server"/>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>评议时间</td><td><asp:Label id="labtime" runat="server"/></td></tr>
	<tr><td>意见</td><td id="TD1" runat="server"><asp:TextBox id="txtname" runat="server" TextMode="MultiLine" Rows="8" Columns="60" ReadOnly="true"/></td></tr>
</table>
<input type="button" value="返回" onclick="history.back()"/>
</form>
</body></html>
