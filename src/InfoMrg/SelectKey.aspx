<%@ Page language="c#" Codebehind="SelectKey.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoMrg.SelectKey" %>
<%-- Page Admin.InfoMrg.SelectKey: 选择关键字. --%>
<html><head><meta charset="utf-8"><title>选择关键字</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="CategoryId" runat="server"/>
<h3>选择关键字</h3>
<p>关键字：<asp:TextBox id="txtKEYWORDS" runat="server"/> <asp:Button id="Butselect" runat="server" Text="查询"/>
 <asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除所选"/>
 <asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/>
 <asp:CheckBox id="ShowInvalidMailbox" runat="server" Visible="false"/></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:BoundColumn DataField="keyword" HeaderText="关键字"/>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无关键字</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
<p><asp:Button id="ButKey" runat="server" Text="确定"/> <asp:Button id="Button1" runat="server" Text="清除选择"/> <asp:Button id="Button2" runat="server" Text="关闭"/></p>
</form>
</body></html>
