<%@ Page language="c#" Codebehind="PositionList.aspx.cs" AutoEventWireup="false" Inherits="Admin.AdManage.PositionList" %>
<%-- Page Admin.AdManage.PositionList: 广告位置列表. --%>
<html><head><meta charset="utf-8"><title>广告位置列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>广告位置列表 <a href="AdvList.aspx">广告列表</a></h3>
<div>
	<asp:ImageButton id="AdInfoAdd" runat="server" AlternateText="添加位置"></asp:ImageButton>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True"></asp:CheckBox>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
</div>
<asp:DataGrid id="grdPostion" runat="server" AutoGenerateColumns="False" DataKeyField="AP_ID" CellPadding="4" BorderWidth="1">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="AP_NAME" HeaderText="位置名称"></asp:BoundColumn>
		<asp:BoundColumn DataField="AP_CODE" HeaderText="位置代码"></asp:BoundColumn>
		<asp:BoundColumn DataField="AP_WIDTH" HeaderText="宽度"></asp:BoundColumn>
		<asp:BoundColumn DataField="AP_HEIGHT" HeaderText="高度"></asp:BoundColumn>
		<asp:BoundColumn DataField="AF_NAME" HeaderText="表现形式"></asp:BoundColumn>
		<asp:BoundColumn DataField="AT_NAME" HeaderText="默认图片类型"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改"></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无广告位置</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
</form>
</body></html>
