<%@ Page language="c#" Codebehind="SelectSubject.aspx.cs" AutoEventWireup="false" Inherits="Admin.MailManage.SelectSubject" %>
<%-- Page Admin.MailManage.SelectSubject: 选择邮箱分类. --%>
<html><head><meta charset="utf-8"><title>选择邮箱分类</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<div>选择邮箱分类：</div>
<bbtree:TreeView id="tvTree" runat="server" MultiSelect="false" />
<bbtree:TreeView id="TreeView1" runat="server" Visible="false" />
<div><input type="button" value="确定" onclick="bbTreeReturn('tvTree')"> <input type="button" value="取消" onclick="window.close()"></div>
</form>
</body></html>
