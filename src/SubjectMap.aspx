<%@ Page language="c#" Codebehind="SubjectMap.aspx.cs" AutoEventWireup="false" Inherits="Admin.SubjectMap" %>
<%-- Page Admin.SubjectMap: 选择映射栏目. --%>
<html><head><meta charset="utf-8"><title>选择映射栏目</title><script src="js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<bbtree:TreeView id="TreeView1" runat="server"></bbtree:TreeView>
<p><input type="button" value="确定" onclick="bbTreeReturn('TreeView1');"> <input type="button" value="取消" onclick="window.close();"></p>
</form>
</body></html>
