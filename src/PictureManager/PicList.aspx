<%@ Page language="c#" Codebehind="PicList.aspx.cs" AutoEventWireup="false" Inherits="Admin.PictureManager.PicList" %>
<%-- Page Admin.PictureManager.PicList: 图片列表. --%>
<html><head><meta charset="utf-8"><title>图片列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="lblType" runat="server">图片管理</asp:Label> <a href="PicInfo.aspx?type=add">新增图片</a></h3>
<div id="divPublish" runat="server">
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True"></asp:CheckBox>
	<asp:ImageButton id="SortSEQUENCE" runat="server" AlternateText="保存排序"></asp:ImageButton>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
</div>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="False" DataKeyField="pic_id" CellPadding="4" BorderWidth="1">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="图片"><ItemTemplate><img height="40" alt="" src='<%# System.Configuration.ConfigurationManager.AppSettings["WebDirPathX"] + DataBinder.Eval(Container.DataItem, "pic_path") %>'></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="位置"><ItemTemplate><asp:Label id="type" runat="server"></asp:Label></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="pic_url" HeaderText="链接地址"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="发布"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "pic_ispublic").ToString() == "1" ? "是" : "否" %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="排序号"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="50px" Text='<%# DataBinder.Eval(Container.DataItem, "sequence") %>'></asp:TextBox></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改"></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无图片</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
</form>
</body></html>
