<%@ Page language="c#" Codebehind="InfoAdmin.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoMrg.InfoAdmin" %>
<%-- Page Admin.InfoMrg.InfoAdmin: 信息管理. --%>
<html><head><meta charset="utf-8"><title>信息管理</title><script src="../js/common.js"></script></head>
<body style="margin:0">
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<table width="100%" height="90%" cellpadding="0" cellspacing="0"><tr>
<td width="220" valign="top"><iframe name="left" src="KindTree.aspx?list=<%= Server.UrlEncode(Request.QueryString["list"] ?? "InfoList.aspx") %><%= Request.QueryString["root"] == null ? "" : "&root=" + Server.UrlEncode(Request.QueryString["root"]) %>" width="220" height="600" frameborder="0"></iframe></td>
<td valign="top"><iframe name="right" src="<%= Server.HtmlEncode(Request.QueryString["list"] ?? "InfoList.aspx") %>" width="100%" height="600" frameborder="0"></iframe></td>
</tr></table>
</form>
</body></html>
