<%@ Page language="c#" Codebehind="InfoList.cs" AutoEventWireup="false" Inherits="Admin.NetSupply.InfoList" %>
<%-- Page Admin.NetSupply.InfoList: 网上依申请公开. --%>
<html><head><meta charset="utf-8"><title>网上依申请公开</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:HyperLinkColumn DataTextField="InfoName" HeaderText="所需信息" DataNavigateUrlField="id" DataNavigateUrlFormatString="InfoListManage.aspx?id={0}"/>
		<asp:BoundColumn DataField="user_Name" HeaderText="申请人"/>
		<asp:BoundColumn DataField="company_CompanyName" HeaderText="申请单位"/>
		<asp:BoundColumn DataField="ApplicationTime" HeaderText="申请时间"/>
		<asp:TemplateColumn HeaderText="状态"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "isLook").ToString() == "1" ? "已查看" : "未查看" %></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
