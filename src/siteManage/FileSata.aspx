<%@ Page language="c#" Codebehind="FileSata.aspx.cs" AutoEventWireup="false" Inherits="Admin.siteManage.FileSata" %>
<%-- Page Admin.siteManage.FileSata: 文件统计. --%>
<html><head><meta charset="utf-8"><title>文件统计</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table border="1" cellpadding="3" cellspacing="0" width="100%">
	<tr><td width="20%">网站占用空间</td><td><asp:Label id="Label1" runat="server"/></td></tr>
	<tr><td>磁盘剩余空间</td><td><asp:Label id="Label2" runat="server"/></td></tr>
	<tr><td>文件及文件夹个数</td><td><asp:Label id="Label3" runat="server"/></td></tr>
	<tr><td>文件类型及个数</td><td><asp:Label id="Label4" runat="server"/></td></tr>
</table>
<p><asp:Button id="bntOK" runat="server" Text="重新统计"/></p>
</form>
</body></html>
