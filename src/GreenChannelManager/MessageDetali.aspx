<%@ Page language="c#" Codebehind="MessageDetali.aspx.cs" AutoEventWireup="false" Inherits="Admin.GreenChannelManager.MessageDetali" %>
<%-- Page Admin.GreenChannelManager.MessageDetali: 消息. --%>
<html><head><meta charset="utf-8"><title>消息</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>消息</h3>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>发送人</td><td><asp:Label id="lblSendName" runat="server" /></td></tr>
	<tr><td>接收人</td><td><asp:Label id="lblReciveName" runat="server" /></td></tr>
	<tr><td>发送日期</td><td><asp:Label id="lblSendDate" runat="server" /></td></tr>
	<tr><td>标题</td><td><asp:TextBox id="txtTitle" runat="server" Width="360" ReadOnly="True" /></td></tr>
	<tr><td>内容</td><td><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="8" Columns="60" ReadOnly="True" /></td></tr>
</table>
<p><input type="button" value="关闭" onclick="window.close()" /></p>
</form>
</body></html>
