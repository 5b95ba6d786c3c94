<%@ Page language="c#" Codebehind="SendMessage.aspx.cs" AutoEventWireup="false" Inherits="Admin.ConnworkSL.SendMessage" %>
<%-- Page Admin.ConnworkSL.SendMessage: 发送消息. --%>
<html><head><meta charset="utf-8"><title>发送消息</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>发送消息</h3>
<table border="1" cellpadding="3" cellspacing="0" width="100%">
	<tr><td width="100">收件人</td><td><asp:Label id="lblSendMan" runat="server" /></td></tr>
	<tr><td>日期</td><td><asp:Label id="lblSendDate" runat="server" /></td></tr>
	<tr><td>标题</td><td><asp:TextBox id="txtTitle" runat="server" Width="400" /></td></tr>
	<tr><td>内容</td><td><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /></td></tr>
</table>
<div>
	<asp:Button id="Button1" runat="server" Text="发送" />
	<asp:Button id="Button2" runat="server" Text="关闭" CausesValidation="false" />
</div>
</form>
</body></html>
