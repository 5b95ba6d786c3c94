<%@ Page language="c#" Codebehind="default.aspx.cs" AutoEventWireup="false" Inherits="Admin.skin.skin1._default" %>
<%-- Page Admin.skin.skin1._default: 网站管理系统. --%>
<html><head><meta charset="utf-8"><title>网站管理系统</title><script src="../../js/common.js"></script></head>
<frameset rows="90,*,24" border="0" frameborder="0">
	<frame name="topFrame" src="top.aspx" scrolling="no" noresize>
	<frameset cols="170,*" border="1" frameborder="1">
		<frame name="leftFrame" src="left.aspx">
		<frame name="Main" src="Main.aspx">
	</frameset>
	<frame name="bottomFrame" src="bottom.aspx" scrolling="no" noresize>
</frameset>
</html>
