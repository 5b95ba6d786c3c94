<%@ Page language="c#" Codebehind="backReson.aspx.cs" AutoEventWireup="false" Inherits="Admin.GreenChannelManager.backReson" %>
<%-- Page Admin.GreenChannelManager.backReson: 退件原因. --%>
<html><head><meta charset="utf-8"><title>退件原因</title><script src="../js/common.js"></script>
<script>
function checkReason() {
	if (document.getElementById('txtContent').value.replace(/\s/g, '') == '') { alert('请填写退件原因'); return false; }
	return true;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>退件原因</h3>
<asp:TextBox id="txtWo_id" runat="server" style="display:none" />
<asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="8" Columns="60" />
<p><input type="submit" id="Submit2" runat="server" value="确定退件" onclick="if(!checkReason())return false;" /> <input type="button" value="关闭" onclick="window.close()" /></p>
</form>
</body></html>
