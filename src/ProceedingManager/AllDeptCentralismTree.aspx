<%@ Page language="c#" Codebehind="AllDeptCentralismTree.aspx.cs" AutoEventWireup="false" Inherits="Admin.ProceedingManager.AllDeptCentralismTree" %>
<%-- Page Admin.ProceedingManager.AllDeptCentralismTree: 选择部门. --%>
<html><head><meta charset="utf-8"><title>选择部门</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="Title" runat="server">选择部门</asp:Label>
<bbtree:TreeView id="tvTree" runat="server" MultiSelect="false"></bbtree:TreeView>
<p><input type="button" value="确定" onclick="bbTreeReturn('tvTree')"> <input type="button" value="关闭" onclick="window.close()"></p>
</form>
</body></html>
