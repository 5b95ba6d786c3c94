<%@ Page language="c#" Codebehind="ProcConnectionAcceptAdd.cs" AutoEventWireup="false" Inherits="Admin.AcceptsSpotManager.ProcConnectionAcceptAdd" %>
<%-- Page Admin.AcceptsSpotManager.ProcConnectionAcceptAdd: 选择关联事项. --%>
<html><head><meta charset="utf-8"><title>选择关联事项</title><script src="../js/common.js"></script>
<script>
// Hands the chosen proceeding (id, name, address on the web site) back to ProcAcceptsAdd and closes.
function returnProc() {
	var lb = document.getElementById('lbxcontent');
	if (lb == null || lb.selectedIndex < 0) { alert('请选择一个事项'); return; }
	var item = lb.options[lb.selectedIndex];
	var doc = window.opener ? window.opener.document : null;
	if (doc == null || doc.getElementById('txtPID') == null) { alert('请从受理事项页面打开'); return; }
	doc.getElementById('txtPID').value = item.value;
	doc.getElementById('txtConnectionProcName').value = item.text;
	doc.getElementById('txtAP_ConnectionUrl').value = document.getElementById('TextBox1').value + item.value;
	window.close();
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>部门</td><td><bbsel:SelectButton id="SelectButton1" runat="server" DialogUrl="../ProceedingManager/AllDeptCentralismTree.aspx" /></td></tr>
	<tr><td>事项名称</td><td><asp:TextBox id="txtProcName" runat="server" Width="240" /> <input type="submit" id="Submit1" runat="server" value="查询" /></td></tr>
	<tr><td>事项</td><td><asp:ListBox id="lbxcontent" runat="server" Rows="12" Width="400" /></td></tr>
	<tr><td>事项网址前缀</td><td><asp:TextBox id="TextBox1" runat="server" Width="400" /></td></tr>
</table>
<p><input type="button" id="Submit2" runat="server" value="确定" onclick="returnProc()" /> <input type="button" value="关闭" onclick="window.close()" /></p>
</form>
</body></html>
