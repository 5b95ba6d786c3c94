<%@ Page language="c#" Codebehind="logo_mgr.aspx.cs" AutoEventWireup="false" Inherits="Admin.logo.logo_mgr" %>
<%-- Page Admin.logo.logo_mgr: 标志管理. --%>
<html><head><meta charset="utf-8"><title>标志管理</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>标志管理 <a href="logo_info.aspx?type=add&amp;ad_type=1" target="logoFrame">新增Logo</a> <a href="logo_list.aspx?type=1" target="logoFrame">Logo列表</a></h3>
<iframe name="logoFrame" src="logo_list.aspx?type=1" width="100%" height="600" frameborder="0"></iframe>
</form>
</body></html>
