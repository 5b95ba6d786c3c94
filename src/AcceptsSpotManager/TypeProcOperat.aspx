<%@ Page language="c#" Codebehind="TypeProcOperat.cs" AutoEventWireup="false" Inherits="Admin.AcceptsSpotManager.TypeProcOperat" %>
<%-- Page Admin.AcceptsSpotManager.TypeProcOperat: 受理事项类别. --%>
<html><head><meta charset="utf-8"><title>受理事项类别</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="lblTitle" runat="server">新增</asp:Label>受理事项类别</h3>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>受理点</td><td><asp:DropDownList id="ddl_AS_Name" runat="server" />
		<asp:CompareValidator id="cvAS" runat="server" ControlToValidate="ddl_AS_Name" Operator="NotEqual" ValueToCompare="0" Display="Dynamic" ErrorMessage="请选择受理点" /></td></tr>
	<tr><td>类别名称</td><td><asp:TextBox id="txtAT_TypeName" runat="server" Width="300" />
		<asp:RequiredFieldValidator id="rfvName" runat="server" ControlToValidate="txtAT_TypeName" Display="Dynamic" ErrorMessage="请填写类别名称" /></td></tr>
	<tr><td>排序</td><td><asp:TextBox id="txtSEQUENCE" runat="server" Text="0" Width="60" /></td></tr>
</table>
<p><input type="submit" id="Submit1" runat="server" value="新增" CausesValidation="false" onclick="return Page_ClientValidate();" /> <input type="button" value="返回" onclick="window.location='TypeProcList.aspx'" /></p>
</form>
</body></html>
