<%@ Page language="c#" Codebehind="logo_list.aspx.cs" AutoEventWireup="false" Inherits="Admin.logo.logo_list" %>
<%-- Page Admin.logo.logo_list: Logo列表. --%>
<html><head><meta charset="utf-8"><title>Logo列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="lblType" runat="server">Logo</asp:Label>列表 <a href='logo_info.aspx?type=add&amp;ad_type=<%= OType %>'>新增</a></h3>
<div id="divPublish" runat="server">
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True"></asp:CheckBox>
	<asp:ImageButton id="SortSEQUENCE" runat="server" AlternateText="保存排序"></asp:ImageButton>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
</div>
<asp:DataGrid id="grdLogo" runat="server" AutoGenerateColumns="False" DataKeyField="ad_Id" CellPadding="4" BorderWidth="1">
	<Columns>
		<asp:BoundColumn DataField="ad_Name" HeaderText="名称"></asp:BoundColumn>
		<asp:BoundColumn DataField="ad_Path" HeaderText="链接"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="发布"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "ad_Ispublic").ToString() == "1" ? "是" : "否" %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="排序号"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="50px" Text='<%# DataBinder.Eval(Container.DataItem, "ad_Seq") %>'></asp:TextBox></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改"></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无记录</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
</form>
</body></html>
