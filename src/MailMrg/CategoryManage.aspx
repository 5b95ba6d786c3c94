<%@ Page language="c#" Codebehind="CategoryManage.aspx.cs" AutoEventWireup="false" Inherits="Admin.MailMrg.CategoryManage" %>
<%-- Page Admin.MailMrg.CategoryManage: 邮件分类管理. --%>
<html><head><meta charset="utf-8"><title>邮件分类管理</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head runat="server" id="head1"/>
<asp:Label id="Label1" runat="server">邮件分类管理</asp:Label>
<table width="100%" height="90%" cellpadding="0" cellspacing="0">
<tr>
<td width="220" valign="top"><iframe name="left" src="../MailManage/MailTree.aspx" width="100%" height="600" frameborder="1"></iframe></td>
<td valign="top"><iframe name="right" src="../MailManage/CategoryList.aspx?parentId=1&parentName=信箱管理" width="100%" height="600" frameborder="1"></iframe></td>
</tr>
</table>
</form>
</body></html>
