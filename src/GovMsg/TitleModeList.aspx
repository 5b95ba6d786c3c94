<%@ Page language="c#" Codebehind="TitleModeList.aspx.cs" AutoEventWireup="false" Inherits="Admin.GovMsg.TitleModelList" %>
<%-- Page Admin.GovMsg.TitleModelList: 目录模板. --%>
<html><head><meta charset="utf-8"><title>目录模板</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<div>
	<a href="TitleModeList.aspx">顶级模板</a>
	<asp:ImageButton id="butAdd" runat="server" AlternateText="新增模板" ToolTip="新增模板" />
	<asp:ImageButton id="ImageButton2" runat="server" AlternateText="保存排序" ToolTip="保存排序" />
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ToolTip="删除" />
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true" />
</div>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="TM_ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate>
		</asp:TemplateColumn>
		<asp:HyperLinkColumn DataNavigateUrlField="TM_ID" DataNavigateUrlFormatString="TitleModeList.aspx?id={0}" DataTextField="TM_NAME" HeaderText="模板名称（点击看下级）" />
		<asp:BoundColumn DataField="TM_CODE" HeaderText="代码" />
		<asp:TemplateColumn HeaderText="排序">
			<ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="50" Text='<%# DataBinder.Eval(Container.DataItem, "TM_SEQUENCE") %>' /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="编辑">
			<ItemTemplate><img id="EditButton" runat="server" alt="编辑"></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有模板。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
