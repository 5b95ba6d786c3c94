<%@ Page language="c#" Codebehind="mailContent.aspx.cs" AutoEventWireup="false" Inherits="Admin.VindicateAffair.mailContent" %>
<%-- Page Admin.VindicateAffair.mailContent: 信件内容. --%>
<html><head><meta charset="utf-8"><title>信件内容</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="SHOW_TYPE" runat="server">
<table border="1" cellpadding="4" cellspacing="0" width="100%">
<tr><td width="100">标题</td><td><asp:Label id="lbltitle" runat="server" /></td></tr>
<tr><td>姓名</td><td><asp:Label id="lblname" runat="server" /></td></tr>
<tr><td>电子邮件</td><td><asp:Label id="lblemail" runat="server" /></td></tr>
<tr><td>电话</td><td><asp:Label id="lblphone" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:Label id="tbaddress" runat="server" /></td></tr>
<tr><td>邮编</td><td><asp:Label id="lblpostcode" runat="server" /></td></tr>
<tr><td>内容</td><td style="white-space:pre-wrap"><asp:Label id="lblcontent" runat="server" /></td></tr>
</table>
<div><input type="button" value="返回" onclick="history.back()"></div>
</form>
</body></html>
