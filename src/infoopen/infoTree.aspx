<%@ Page language="c#" Codebehind="infoTree.aspx.cs" AutoEventWireup="false" Inherits="Admin.infoopen.infoTree" %>
<%-- Page Admin.infoopen.infoTree: 信息公开数据字典. --%>
<html><head><meta charset="utf-8"><title>信息公开数据字典</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<bbtree:TreeView id="TreeView1" runat="server"/>
</form>
</body></html>
