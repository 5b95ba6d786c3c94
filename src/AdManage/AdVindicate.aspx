<%@ Page language="c#" Codebehind="AdVindicate.aspx.cs" AutoEventWireup="false" Inherits="Admin.AdManage.AdVindicate" %>
<%-- Page Admin.AdManage.AdVindicate: 公交线路维护. --%>
<html><head><meta charset="utf-8"><title>公交线路维护</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>公交线路维护 <a href="../BusLine/AddBusLine.aspx">新增线路</a></h3>
<div>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True"></asp:CheckBox>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
	<asp:DropDownList id="ddlApName" runat="server" Visible="False"></asp:DropDownList>
</div>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="False" DataKeyField="ID" CellPadding="4" BorderWidth="1">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="Company" HeaderText="公司"></asp:BoundColumn>
		<asp:BoundColumn DataField="Line" HeaderText="线路"></asp:BoundColumn>
		<asp:BoundColumn DataField="StartPos" HeaderText="起点"></asp:BoundColumn>
		<asp:BoundColumn DataField="EndPos" HeaderText="终点"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改"></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无公交线路</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
</form>
</body></html>
