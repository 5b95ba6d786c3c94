<%@ Page language="c#" Codebehind="ProcAcceptsAdd.cs" AutoEventWireup="false" Inherits="Admin.AcceptsSpotManager.ProcAcceptsAdd" %>
<%-- Page Admin.AcceptsSpotManager.ProcAcceptsAdd: 受理事项. --%>
<html><head><meta charset="utf-8"><title>受理事项</title><script src="../js/common.js"></script>
<script>
function selectConnectionProc() {
	window.open('ProcConnectionAcceptAdd.aspx', 'procSelect', 'width=560,height=460,resizable=yes,scrollbars=yes');
}
function clearConnectionProc() {
	document.getElementById('txtPID').value = '';
	document.getElementById('txtConnectionProcName').value = '';
	document.getElementById('txtAP_ConnectionUrl').value = '';
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="lblTitle" runat="server">新增</asp:Label>受理事项</h3>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>事项名称</td><td><asp:TextBox id="txtProcName" runat="server" Width="300" />
		<asp:RequiredFieldValidator id="rfvName" runat="server" ControlToValidate="txtProcName" Display="Dynamic" ErrorMessage="请填写事项名称" /></td></tr>
	<tr><td>事项类别</td><td><asp:DropDownList id="ddl_txtAP_Type" runat="server" /></td></tr>
	<tr><td>事项网址</td><td><asp:TextBox id="txtProcUrl" runat="server" Width="300" /></td></tr>
	<tr><td>办事说明</td><td><asp:TextBox id="txtAP_ProcNote" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
	<tr><td>温馨提示</td><td><asp:TextBox id="txtAP_Reminded" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
	<tr><td>关联网上事项</td><td>
		<asp:TextBox id="txtConnectionProcName" runat="server" Width="240" />
		<input type="button" value="选择" onclick="selectConnectionProc()" /> <input type="button" value="清除" onclick="clearConnectionProc()" /><br />
		编号 <asp:TextBox id="txtPID" runat="server" Width="60" /> 网址 <asp:TextBox id="txtAP_ConnectionUrl" runat="server" Width="240" /></td></tr>
	<tr><td>是否公开</td><td><asp:CheckBox id="cbxIspublic" runat="server" Text="公开" Checked="True" /></td></tr>
</table>
<table id="tableUserInfo" runat="server" border="1" cellpadding="3" cellspacing="0">
	<tr><td>创建人</td><td><asp:TextBox id="txtCreatName" runat="server" ReadOnly="True" /></td></tr>
	<tr><td>创建时间</td><td><asp:TextBox id="txtCreatTime" runat="server" ReadOnly="True" /></td></tr>
	<tr><td>修改人</td><td><asp:TextBox id="txtUpdateName" runat="server" ReadOnly="True" /></td></tr>
	<tr><td>修改时间</td><td><asp:TextBox id="txtUpdateTime" runat="server" ReadOnly="True" /></td></tr>
</table>
<p><input type="submit" id="Submit1" runat="server" value="新增" CausesValidation="false" onclick="return Page_ClientValidate();" /> <input type="button" value="返回" onclick="window.location='ProcAcceptInfo.aspx?as_id=<%= Server.UrlEncode(Request.QueryString["AS_ID"]) %>'" /></p>
</form>
</body></html>
