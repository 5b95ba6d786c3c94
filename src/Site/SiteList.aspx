<%@ Page language="c#" Codebehind="SiteList.aspx.cs" AutoEventWireup="false" Inherits="Admin.Site.SiteList" %>
<%-- Page Admin.Site.SiteList: 站点列表. --%>
<html><head><meta charset="utf-8"><title>站点列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>站点列表</h3>
<div>
	<a href="AddSiteInfo.aspx">添加站点</a>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True"></asp:CheckBox>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
</div>
<asp:DataGrid id="grdSiteExchange" runat="server" AutoGenerateColumns="False" DataKeyField="ID" CellPadding="4" BorderWidth="1">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="Name" HeaderText="站点模板"></asp:BoundColumn>
		<asp:BoundColumn DataField="Domain" HeaderText="域名"></asp:BoundColumn>
		<asp:BoundColumn DataField="DirPath" HeaderText="目录"></asp:BoundColumn>
		<asp:BoundColumn DataField="ColumnRootId" HeaderText="根栏目ID"></asp:BoundColumn>
		<asp:BoundColumn DataField="AddTime" HeaderText="添加时间" DataFormatString="{0:yyyy-MM-dd}"></asp:BoundColumn>
		<asp:BoundColumn DataField="AddUserName" HeaderText="添加人"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改"></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无站点信息</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
</form>
</body></html>
