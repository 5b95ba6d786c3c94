<%@ Page language="c#" Codebehind="AuthorTree.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoMrg.AuthorTree" %>
<%-- Page Admin.InfoMrg.AuthorTree: 选择作者. --%>
<html><head><meta charset="utf-8"><title>选择作者</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="Title" runat="server"/></h3>
<bbtree:TreeView id="TreeView1" runat="server"/>
<p><input type="button" value="确定" onclick="bbTreeReturn('TreeView1')"/> <input type="button" value="关闭" onclick="window.close()"/></p>
</form>
</body></html>
