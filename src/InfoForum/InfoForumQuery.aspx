<%@ Page language="c#" Codebehind="InfoForumQuery.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoForum.QueryInfoForum" %>
<%-- Page Admin.InfoForum.QueryInfoForum: 评论查询. --%>
<html><head><meta charset="utf-8"><title>评论查询</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>评论查询</h3>
<input type="hidden" id="SHOW_TYPE" runat="server"/>
<div style="display:none"><input type="text" id="Title" runat="server"/><input type="text" id="user" runat="server"/><input type="text" id="IP" runat="server"/><input type="text" id="StartTime" runat="server"/><input type="text" id="EndTime" runat="server"/></div>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>评论内容</td><td><asp:TextBox id="tbTitle" runat="server"/></td></tr>
	<tr><td>评论人</td><td><input type="text" name="tbUser"/></td></tr>
	<tr><td>IP</td><td><input type="text" name="tbIP"/></td></tr>
	<tr><td>评论时间</td><td id="TD1" runat="server"><input type="date" name="tbDataTimeStart"/> 至 <input type="date" name="tbDataTimeEnd"/></td></tr>
</table>
<asp:Button id="query" runat="server" Text="查询"/>
</form>
</body></html>
