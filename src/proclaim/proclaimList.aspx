<%@ Page language="c#" Codebehind="proclaimList.aspx.cs" AutoEventWireup="false" Inherits="Admin.proclaim.ProclaimList" %>
<%-- Page Admin.proclaim.ProclaimList: 公告列表. --%>
<html><head><meta charset="utf-8"><title>公告列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>公告列表</h3>
<div>
	<asp:ImageButton id="butAdd" runat="server" AlternateText="添加公告"></asp:ImageButton>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True"></asp:CheckBox>
	<asp:ImageButton id="ImageButton2" runat="server" AlternateText="保存排序"></asp:ImageButton>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
</div>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="False" DataKeyField="TI_ID" CellPadding="4" BorderWidth="1">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="TI_NAME" HeaderText="公告名称"></asp:BoundColumn>
		<asp:BoundColumn DataField="TI_PUBLISHDEPT" HeaderText="发布部门"></asp:BoundColumn>
		<asp:BoundColumn DataField="TI_PUBLISHTIME" HeaderText="发布日期"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="维护"><ItemTemplate>
			<asp:Label id="fujian" runat="server" Visible="False">[附件]</asp:Label>
			<asp:Label id="lianjie" runat="server" Visible="False">[链接]</asp:Label>
			<asp:Label id="tupian" runat="server" Visible="False">[图片]</asp:Label>
			<asp:Label id="guihua" runat="server" Visible="False">[正文]</asp:Label>
		</ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="TI_BROWSENUM" HeaderText="浏览次数"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="排序号"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="50px" Text='<%# DataBinder.Eval(Container.DataItem, "TI_SEQUENCE") %>'></asp:TextBox></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改"></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无公告</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
</form>
</body></html>
