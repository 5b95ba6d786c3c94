<%@ Page language="c#" Codebehind="SiteTree.aspx.cs" AutoEventWireup="false" Inherits="Admin.SiteTree" %>
<%-- Page Admin.SiteTree: 站点树. --%>
<html><head><meta charset="utf-8"><title>站点树</title><script src="js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<bbtree:TreeView id="TreeView1" runat="server"></bbtree:TreeView>

</form>
</body></html>
