<%@ Page language="c#" Codebehind="CountPage.aspx.cs" AutoEventWireup="false" Inherits="Admin.CounterInfo.CountPage" %>
<%-- Page Admin.CounterInfo.CountPage: 网站访问统计. --%>
<%@ Register TagPrefix="ucm" TagName="counterMenu" Src="counterMenu.ascx" %>
<html><head><meta charset="utf-8"><title>网站访问统计</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<table width="100%" border="0" cellspacing="0" cellpadding="4">
	<tr>
		<td width="140" valign="top"><ucm:counterMenu id="counterMenu1" runat="server"/></td>
		<td id="_tdMain" runat="server" valign="top"></td>
	</tr>
</table>
</form>
</body>
</html>
