<%@ Page language="c#" Codebehind="ModuleMrg.aspx.cs" AutoEventWireup="false" Inherits="Admin.ModuleMrg" %>
<%-- Page Admin.ModuleMrg: 模块管理. --%>
<html><head><meta charset="utf-8"><title>模块管理</title><script src="js/common.js"></script></head>
<body style="margin:0">
<form id="Form1" method="post" runat="server">
<uc:head runat="server" id="Head1"/>
<table width="100%" height="600" border="0" cellspacing="0" cellpadding="0">
<tr>
<td width="240" valign="top"><iframe name="left" src="ModuleTree.aspx" width="240" height="600" frameborder="0"></iframe></td>
<td valign="top"><iframe name="right" src="ModuleList.aspx" width="100%" height="600" frameborder="0"></iframe></td>
</tr>
</table>
</form>
</body></html>
