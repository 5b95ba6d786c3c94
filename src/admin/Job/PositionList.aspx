<%@ Page language="c#" Codebehind="PositionList.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.Job.PositionList" %>
<%-- Page Admin.admin.Job.PositionList: 招聘岗位列表. --%>
<html><head><meta charset="utf-8"><title>招聘岗位列表</title><script src="../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head runat="server" id="Head1"/>
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<input type="hidden" id="audit_status" runat="server">
<iewc:TabStrip id="TabStrip1" runat="server" />
<div>
	<input type="button" value="新增岗位" onclick="location.href='PositionInfo.aspx?type=add'">
	<asp:ImageButton id="SortSEQUENCE" runat="server" Visible="false" AlternateText="排序" />
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ToolTip="删除" />
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true" />
</div>
<asp:DataGrid id="grdPosition" runat="server" AutoGenerateColumns="false" DataKeyField="ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="PositionName" HeaderText="岗位名称" />
		<asp:BoundColumn DataField="CompanyName" HeaderText="单位名称" />
		<asp:BoundColumn DataField="PersonCount" HeaderText="招聘人数" />
		<asp:BoundColumn DataField="ReleaseDate" HeaderText="发布日期" DataFormatString="{0:yyyy-MM-dd}" />
		<asp:BoundColumn DataField="CloseDate" HeaderText="截止日期" DataFormatString="{0:yyyy-MM-dd}" />
		<asp:TemplateColumn HeaderText="编辑">
			<ItemTemplate><img id="EditButton" runat="server" alt="编辑" src="../../skin/skin1/images/icon3.gif"></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有岗位。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
