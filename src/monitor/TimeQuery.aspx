<%@ Page language="c#" Codebehind="TimeQuery.aspx.cs" AutoEventWireup="false" Inherits="Admin.monitor.TimeQuery" %>
<%-- Page Admin.monitor.TimeQuery: 时间查询. --%>
<html><head><meta charset="utf-8"><title>时间查询</title><script src="../js/common.js"></script>
<script>
// Called once after the first load: puts the cursor in the first field of the query (the department for the proceedings query).
function Check()
{
	var el = document.getElementById(document.getElementById('Hidden1').value == 'ProceedSum' ? 'ddlProceedName' : 'TimeStart');
	if (el) el.focus();
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Hidden1" runat="server" />
<table border="0" cellpadding="4" cellspacing="0">
	<tr><td colspan="2"><b><asp:Label id="lbQueryType" runat="server" /></b></td></tr>
	<tr id="rowTime"><td><asp:Label id="lbTimeStart" runat="server">起始时间</asp:Label></td>
		<td><bbtime:DatePicker id="TimeStart" runat="server" />&nbsp;<asp:Label id="Label1" runat="server">至</asp:Label>&nbsp;<bbtime:DatePicker id="TimeEnd" runat="server" /><asp:DropDownList id="ddlProceedName" runat="server" /></td></tr>
	<tr><td></td><td><input type="submit" id="btnQuery" runat="server" value="查询" />&nbsp;<input type="submit" id="Reset1" runat="server" value="重置" /></td></tr>
</table>
<asp:Label id="Label2" runat="server" />
</form>
</body></html>
