<%@ Page language="c#" Codebehind="connectorList.aspx.cs" AutoEventWireup="false" Inherits="Admin.connector.connectorList" %>
<%-- Page Admin.connector.connectorList: 联系人列表. --%>
<html><head><meta charset="utf-8"><title>联系人列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<h3>联系人列表</h3>
<div>
	<asp:ImageButton id="butAdd" runat="server" AlternateText="新增" ToolTip="新增" />
	<asp:ImageButton id="ImageButton2" runat="server" AlternateText="保存排序" ToolTip="保存排序" />
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ToolTip="删除" />
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true" />
	<a href="connectorSearch.aspx">查询</a>
</div>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="TC_ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="TC_NAME" HeaderText="姓名" />
		<asp:BoundColumn DataField="TC_ENTITY" HeaderText="部门" />
		<asp:BoundColumn DataField="TC_TEL" HeaderText="电话" />
		<asp:TemplateColumn HeaderText="排序">
			<ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="40" Text='<%# DataBinder.Eval(Container.DataItem, "TC_SEQUENCE") %>' /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="TC_MAIL" HeaderText="电子邮件" />
		<asp:TemplateColumn HeaderText="编辑">
			<ItemTemplate><img id="EditButton" runat="server" alt="编辑"></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有联系人。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
