<%@ Page language="c#" Codebehind="InfoView.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoForum.InfoForum" %>
<%-- Page Admin.InfoForum.InfoForum: 评论详情. --%>
<html><head><meta charset="utf-8"><title>评论详情</title><script src="../js/common.js"></script>
<script>function Auditing(){ return confirm('确定要审核通过这条评论吗？'); }</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>评论详情</h3>
<input type="hidden" id="SHOW_TYPE" runat="server"/>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>评论文章</td><td><asp:Label id="tbContentName" runat="server"/></td></tr>
	<tr><td>评论内容</td><td><asp:Label id="tbMemo" runat="server"/></td></tr>
	<tr><td>评论人</td><td><asp:Label id="tbUser" runat="server"/></td></tr>
	<tr><td>IP</td><td><asp:Label id="tbIP" runat="server"/></td></tr>
	<tr><td>评论时间</td><td><asp:Label id="tbAddTime" runat="server"/></td></tr>
	<tr><td>状态</td><td><asp:Label id="tbStatus" runat="server"/></td></tr>
</table>
<asp:Button id="success" runat="server" Text="审核通过"/>
<asp:Button id="cancel" runat="server" Text="审核不通过"/>
<input type="button" value="返回" onclick="location='ForumManage.aspx'"/>
</form>
</body></html>
