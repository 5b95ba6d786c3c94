<%@ Page language="c#" Codebehind="left.aspx.cs" AutoEventWireup="false" Inherits="Admin.skin.skin1.left" %>
<%-- Page Admin.skin.skin1.left: 菜单. --%>
<html><head><meta charset="utf-8"><title>菜单</title><base target="Main"><script src="../../js/common.js"></script>
<style>body{margin:4px;font-size:13px} td.f13h{font-weight:bold;background:#dde6f0;cursor:pointer} a{text-decoration:none}</style>
<script>
// Shows or hides a menu's links and opens the menu's page in the Main frame.
function OpenMenu(menu, url){
	menu.style.display = menu.style.display == 'none' ? '' : 'none';
	if (url != '') parent.Main.location.href = url;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<audio id="PlaySound"></audio>
<div id="Menu" runat="server"></div>
</form>
</body></html>
