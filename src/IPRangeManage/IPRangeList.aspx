<%@ Page language="c#" Codebehind="IPRangeList.aspx.cs" AutoEventWireup="false" Inherits="Admin.IPRangeManage.IPRangeList" %>
<%-- Page Admin.IPRangeManage.IPRangeList: IP段管理. --%>
<html><head><meta charset="utf-8"><title>IP段管理</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<h3>IP段管理</h3>
<div>
	部门 <asp:DropDownList id="ddlDept" runat="server" /> <asp:Button id="btnSearch" runat="server" Text="查询" />
	<asp:ImageButton id="butAdd" runat="server" AlternateText="新增" ToolTip="新增" />
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ToolTip="删除" />
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true" />
</div>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="ip_id" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="dept_name" HeaderText="部门" />
		<asp:BoundColumn DataField="s_id" HeaderText="起始IP" />
		<asp:BoundColumn DataField="e_id" HeaderText="结束IP" />
		<asp:TemplateColumn HeaderText="是否限制">
			<ItemTemplate><%# DataBinder.Eval(Container.DataItem, "islimit").ToString() == "1" ? "限制" : "不限制" %></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="编辑">
			<ItemTemplate><img id="EditButton" runat="server" alt="编辑"></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有IP段。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
