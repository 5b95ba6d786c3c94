<%@ Page language="c#" Codebehind="TemplateHistroy.cs" AutoEventWireup="false" Inherits="Admin.SubWebGenerateTemplateManager.TemplateHistroy" %>
<%-- Page Admin.SubWebGenerateTemplateManager.TemplateHistroy: 模板历史版本. --%>
<html><head><meta charset="utf-8"><title>模板历史版本</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>模板历史版本</h3>
<table border="1" cellspacing="0" cellpadding="4">
	<tr><td>模板名称</td><td><asp:TextBox id="txt_templatename" runat="server" ReadOnly="True" Width="300px"></asp:TextBox></td></tr>
	<tr><td>模板内容</td><td><asp:TextBox id="txt_content" runat="server" TextMode="MultiLine" Rows="25" Columns="100"></asp:TextBox></td></tr>
</table>
<p>“恢复此版本”把上面的内容放回模板编辑页的“模板内容”，在编辑页点“修改”后保存。</p>
<input type="button" value="恢复此版本" onclick="restoreVersion()">
<input type="button" value="关闭" onclick="window.close()">
<script>
function restoreVersion(){
	var w=window.opener, box=w && !w.closed ? w.document.getElementById('txt_TemplatContent') : null;
	if(!box){ alert('请从模板编辑页打开历史版本！'); return; }
	box.value=document.getElementById('txt_content').value;
	window.close();
}
</script>
</form>
</body></html>
