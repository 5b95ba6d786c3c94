<%@ Page language="c#" Codebehind="greenchannelSendMessage.aspx.cs" AutoEventWireup="false" Inherits="Admin.GreenChannelManager.greenchannelSendMessage" %>
<%-- Page Admin.GreenChannelManager.greenchannelSendMessage: 发送消息. --%>
<html><head><meta charset="utf-8"><title>发送消息</title><script src="../js/common.js"></script>
<script>
function checkMessage() {
	if (document.getElementById('txtTitle').value.replace(/\s/g, '') == '') { alert('请填写标题'); return false; }
	if (document.getElementById('txtContent').value.replace(/\s/g, '') == '') { alert('请填写内容'); return false; }
	return true;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>发送消息</h3>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td><asp:Label id="Label1" runat="server">收件人</asp:Label></td><td><asp:Label id="lblSendMan" runat="server" /></td></tr>
	<tr><td>日期</td><td><asp:Label id="lblSendDate" runat="server" /></td></tr>
	<tr><td>标题</td><td><asp:TextBox id="txtTitle" runat="server" Width="360" /></td></tr>
	<tr><td>内容</td><td><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></td></tr>
</table>
<p><asp:Button id="Button1" runat="server" Text="发送" /> <asp:Button id="Button2" runat="server" Text="关闭" /></p>
</form>
</body></html>
