<%@ Page language="c#" Codebehind="SubjectSelect.aspx.cs" AutoEventWireup="false" Inherits="Admin.SubjectSelect" %>
<%-- Page Admin.SubjectSelect: 选择栏目. --%>
<html><head><meta charset="utf-8"><title>选择栏目</title><script src="js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<bbtree:TreeView id="TreeView1" runat="server" MultiSelect="False"></bbtree:TreeView>
<p><input type="button" value="确定" onclick="bbTreeReturn('TreeView1');"> <input type="button" value="取消" onclick="window.close();"></p>
</form>
</body></html>
