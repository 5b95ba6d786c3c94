<%@ Page language="c#" Codebehind="KeyAdmin.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoMrg.KeyAdmin" %>
<%-- Page Admin.InfoMrg.KeyAdmin: 关键字管理. --%>
<html><head><meta charset="utf-8"><title>关键字管理</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="CategoryId" runat="server"/>
<h3>关键字管理</h3>
<p><a href="AddKeyword.aspx">新增关键字</a>
 <asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除所选"/>
 <asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/>
 <asp:CheckBox id="ShowInvalidMailbox" runat="server" Visible="false"/></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="keyword" HeaderText="关键字"/>
		<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无关键字</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
