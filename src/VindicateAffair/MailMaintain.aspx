<%@ Page language="c#" Codebehind="MailMaintain.aspx.cs" AutoEventWireup="false" Inherits="Admin.VindicateAffair.MailMaintain" %>
<%-- Page Admin.VindicateAffair.MailMaintain: 信箱维护. --%>
<html><head><meta charset="utf-8"><title>信箱维护</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head runat="server" id="head1"/>
<table width="100%" height="90%" cellpadding="0" cellspacing="0">
<tr>
<td width="220" valign="top"><iframe name="left" src="MailboxCategoryTree.aspx" width="100%" height="600" frameborder="1"></iframe></td>
<td valign="top"><iframe name="right" src="MailboxList.aspx?categoryId=1&categoryName=信箱管理" width="100%" height="600" frameborder="1"></iframe></td>
</tr>
</table>
</form>
</body></html>
