<%@ Page language="c#" Codebehind="top.aspx.cs" AutoEventWireup="false" Inherits="Admin.skin.skin1.top" %>
<%-- Page Admin.skin.skin1.top: 菜单. --%>
<html><head><meta charset="utf-8"><title>菜单</title><script src="../../js/common.js"></script>
<style>body{margin:0;font-size:14px} #bar a{margin-right:10px} .cur{font-weight:bold}</style>
<script>
// Opens an area's menu in the left frame and marks the area as current.
function OpenArea(link){
	var links = document.getElementById('bar').getElementsByTagName('a');
	for (var i = 0; i < links.length; i++) links[i].className = '';
	link.className = 'cur';
	parent.leftFrame.location.href = link.href;
	return false;
}
window.onload = function(){
	var first = document.getElementById('area1');
	if (first && parent.leftFrame) OpenArea(first);
};
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4" cellspacing="0">
	<tr>
		<td><b>网站管理系统</b></td>
		<td align="right"><%= Server.HtmlEncode(Convert.ToString(Session["DeptName"])) %> <%= Server.HtmlEncode(Convert.ToString(Session["UserName"])) %> | <a href="Main.aspx" target="Main">首页</a> | <a href="logout.aspx" target="_top">退出</a></td>
	</tr>
	<tr>
		<td colspan="2" id="bar">
			<div id="Menu" runat="server">
			<asp:Repeater id="rpList" runat="server">
				<ItemTemplate><a id="area<%# DataBinder.Eval(Container.DataItem, "index") %>" href="left.aspx?Code=<%# Server.UrlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "code"))) %>&amp;Menu=<%# Server.UrlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "name"))) %>" onclick="return OpenArea(this);"><%# DataBinder.Eval(Container.DataItem, "name") %></a></ItemTemplate>
			</asp:Repeater>
			</div>
		</td>
	</tr>
</table>
</form>
</body></html>
