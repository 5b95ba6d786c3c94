<%@ Page language="c#" Codebehind="publishList.aspx.cs" AutoEventWireup="false" Inherits="Admin.GovMsg.publishList" %>
<%-- Page Admin.GovMsg.publishList: 公开信息发布列表. --%>
<html><head><meta charset="utf-8"><title>公开信息发布列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<div>
	<asp:ImageButton id="butAdd" runat="server" AlternateText="新增信息" ToolTip="新增信息" />
	<asp:ImageButton id="ImageButton2" runat="server" AlternateText="保存排序" ToolTip="保存排序" />
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ToolTip="删除" />
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true" />
</div>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="IN_ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="IN_TITLE" HeaderText="标题" />
		<asp:BoundColumn DataField="TI_NAME" HeaderText="所属目录" />
		<asp:BoundColumn DataField="IN_SHOWTIME" HeaderText="显示日期" />
		<asp:BoundColumn DataField="IN_SOURCE" HeaderText="来源" />
		<asp:BoundColumn DataField="IN_BROWSENUM" HeaderText="浏览次数" />
		<asp:TemplateColumn HeaderText="排序">
			<ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="50" Text='<%# DataBinder.Eval(Container.DataItem, "IN_SEQUENCE") %>' /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="编辑">
			<ItemTemplate><img id="EditButton" runat="server" alt="编辑"></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有信息。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
