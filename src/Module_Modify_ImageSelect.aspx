<%@ Page language="c#" Codebehind="Module_Modify_ImageSelect.aspx.cs" AutoEventWireup="false" Inherits="Admin.ModuleImageSelect" %>
<%-- Page Admin.ModuleImageSelect: 选择模块图片. --%>
<html><head><meta charset="utf-8"><title>选择模块图片</title><script src="js/common.js"></script>
<script>
function on_choose(name) {
	if (window.opener && window.opener.setImage) window.opener.setImage(name);
	window.close();
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<div id="MenuImage" runat="server"></div>
</form>
</body></html>
