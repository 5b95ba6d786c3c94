<%@ Page language="c#" Codebehind="CentralismTree.aspx.cs" AutoEventWireup="false" Inherits="Admin.CentralismTree" %>
<%-- Page Admin.CentralismTree: 选择人员. --%>
<html><head><meta charset="utf-8"><title>选择人员</title><script src="js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h4><asp:Label id="Title" runat="server"></asp:Label></h4>
<bbtree:TreeView id="TreeView1" runat="server"></bbtree:TreeView>
<p><input type="button" value="确定" onclick="bbTreeReturn('TreeView1');"> <input type="button" value="取消" onclick="window.close();"></p>
</form>
</body></html>
