<%@ Page language="c#" Codebehind="netevent.aspx.cs" AutoEventWireup="false" Inherits="Admin.netevent" %>
<%-- Page Admin.netevent: 网上事件. --%>
<html><head><meta charset="utf-8"><title>网上事件</title><script src="js/common.js"></script></head>
<body style="margin:0">
<form id="Form1" method="post" runat="server">
<uc:head runat="server" id="Head1"/>
<table width="100%" height="600" border="0" cellspacing="0" cellpadding="0">
<tr>
<td width="240" valign="top"><iframe id="contents" name="contents" runat="server" width="240" height="600" frameborder="0"></iframe></td>
<td valign="top"><iframe id="main" name="main" runat="server" width="100%" height="600" frameborder="0"></iframe></td>
</tr>
</table>
</form>
</body></html>
