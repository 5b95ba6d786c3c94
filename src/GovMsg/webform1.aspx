<%@ Page language="c#" Codebehind="webform1.aspx.cs" AutoEventWireup="false" Inherits="Admin.GovMsg.WebForm1" %>
<%-- Page Admin.GovMsg.WebForm1: 附件上传. --%>
<html><head><meta charset="utf-8"><title>附件上传</title><script src="../js/common.js"></script>
<script>
// The button calls ddd() before sending: it tells when no file was chosen.
function ddd(){
	var f = document.getElementsByTagName('input'), n = 0;
	for(var i = 0; i < f.length; i++) if(f[i].type == 'file' && f[i].value != '') n++;
	if(n == 0) alert('没有选择文件');
}
</script></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<bbup:MultiFileUpload id="MultiFileUpload1" runat="server"></bbup:MultiFileUpload>
<asp:Button id="Button1" runat="server" Text="上传" />
</form>
</body></html>
