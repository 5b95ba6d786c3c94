<%@ Page language="c#" Codebehind="ForumManage.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoForum.ForumManage" %>
<%-- Page Admin.InfoForum.ForumManage: 评论管理. --%>
<html><head><meta charset="utf-8"><title>评论管理</title><script src="../js/common.js"></script>
<script>function Auditing(){ return confirm('确定要审核通过所选的评论吗？'); }</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>评论管理</h3>
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<iewc:TabStrip id="TabStrip1" runat="server">
	<iewc:Tab Text="未审核"/>
	<iewc:Tab Text="已审核"/>
	<iewc:Tab Text="全部"/>
</iewc:TabStrip>
<div>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"/>
	<asp:ImageButton id="SubjectSequence" runat="server" AlternateText="排序" Visible="false"/>
	<asp:Button id="success" runat="server" Text="审核通过"/>
	<asp:Button id="cancel" runat="server" Text="审核不通过"/>
	<asp:Button id="ad" runat="server" Text="查询" OnClientClick="location='InfoForumQuery.aspx';return false;"/>
</div>
<asp:DataGrid id="grdForum" runat="server" AutoGenerateColumns="false" DataKeyField="ID" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="评论内容"><ItemTemplate><asp:HyperLink id="HyperlinkForum" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="评论文章"><ItemTemplate><asp:HyperLink id="ContentTITLE" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="User" HeaderText="评论人"/>
		<asp:BoundColumn DataField="IP" HeaderText="IP"/>
		<asp:BoundColumn DataField="AddTime" HeaderText="评论时间" DataFormatString="{0:yyyy-MM-dd HH:mm}"/>
		<asp:TemplateColumn HeaderText="状态"><ItemTemplate><asp:Label id="status" runat="server"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无评论</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
