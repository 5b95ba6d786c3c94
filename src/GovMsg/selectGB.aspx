<%@ Page language="c#" Codebehind="selectGB.aspx.cs" AutoEventWireup="false" Inherits="Admin.GovMsg.selectGB" %>
<%-- Page Admin.GovMsg.selectGB: 选择政府公报栏目. --%>
<html><head><meta charset="utf-8"><title>选择政府公报栏目</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<div>选择政府公报栏目</div>
<bbtree:TreeView id="tvTree" runat="server" MultiSelect="false"></bbtree:TreeView>
<bbtree:TreeView id="TreeView1" runat="server" Visible="false"></bbtree:TreeView>
<p><input type="button" value="确定" onclick="bbTreeReturn('tvTree')"> <input type="button" value="关闭" onclick="window.close()"></p>
</form>
</body></html>
