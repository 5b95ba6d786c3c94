<%@ Page language="c#" Codebehind="Addfujian.aspx.cs" AutoEventWireup="false" Inherits="Admin.proclaim.Addfujian" %>
<%-- Page Admin.proclaim.Addfujian: 添加附件. --%>
<html><head><meta charset="utf-8"><title>添加附件</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<h3>添加附件</h3>
<table border="1" cellpadding="4">
	<tr><td>标题</td><td><asp:TextBox id="txtTitle" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>来源</td><td><asp:TextBox id="txtSource" runat="server" Width="300px"></asp:TextBox></td></tr>
	<tr><td>上传附件</td><td id="TD1" runat="server"><bbup:MultiFileUpload id="MultiFileUpload1" runat="server"></bbup:MultiFileUpload></td></tr>
</table>
<input type="hidden" id="SHOW_TYPE" runat="server">
<asp:Button id="success" runat="server" Text="保存"></asp:Button>
<input type="button" value="返回" onclick="history.back()">
</form>
</body></html>
