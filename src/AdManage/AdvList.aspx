<%@ Page language="c#" Codebehind="AdvList.aspx.cs" AutoEventWireup="false" Inherits="Admin.AdManage.AdvList" %>
<%-- Page Admin.AdManage.AdvList: 广告列表. --%>
<html><head><meta charset="utf-8"><title>广告列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>广告列表 <a href="PositionList.aspx">广告位置</a> <a href="advShowClient.aspx" target="_blank">预览漂浮广告(home_float)</a></h3>
<div>
	<asp:ImageButton id="AdInfoAdd" runat="server" AlternateText="添加广告"></asp:ImageButton>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True"></asp:CheckBox>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
	<asp:DropDownList id="ddlApName" runat="server"></asp:DropDownList>
</div>
<asp:DataGrid id="grdAdInfo" runat="server" AutoGenerateColumns="False" DataKeyField="AI_ID" CellPadding="4" BorderWidth="1">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="AI_NAME" HeaderText="广告名称"></asp:BoundColumn>
		<asp:BoundColumn DataField="AP_NAME" HeaderText="广告位置"></asp:BoundColumn>
		<asp:BoundColumn DataField="AT_NAME" HeaderText="广告类型"></asp:BoundColumn>
		<asp:BoundColumn DataField="AI_START_TIME" HeaderText="开始时间" DataFormatString="{0:yyyy-MM-dd HH:mm}"></asp:BoundColumn>
		<asp:BoundColumn DataField="AI_END_TIME" HeaderText="结束时间" DataFormatString="{0:yyyy-MM-dd HH:mm}"></asp:BoundColumn>
		<asp:BoundColumn DataField="AI_PRI" HeaderText="优先级"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="状态"><ItemTemplate><%# getAI_ISOK(DataBinder.Eval(Container.DataItem, "AI_ISOK").ToString()) %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改"></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无广告</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
</form>
</body></html>
