<%@ Page language="c#" Codebehind="PublicApplyList.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoOpen.PublicApplyList" %>
<%-- Page Admin.InfoOpen.PublicApplyList: 依申请公开. --%>
<html><head><meta charset="utf-8"><title>依申请公开</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<p><asp:Label id="lblTitle" runat="server">依申请公开</asp:Label> <a href="PublicApplyQuery.aspx">查询</a></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:BoundColumn DataField="ci_name" HeaderText="申请人"/>
		<asp:BoundColumn DataField="co_name" HeaderText="单位名称"/>
		<asp:BoundColumn DataField="ci_unit" HeaderText="工作单位"/>
		<asp:BoundColumn DataField="co_code" HeaderText="组织机构代码"/>
		<asp:BoundColumn DataField="ci_phone" HeaderText="联系电话"/>
		<asp:BoundColumn DataField="CO_LinkManName" HeaderText="联系人"/>
		<asp:BoundColumn DataField="ci_email" HeaderText="电子邮箱"/>
		<asp:BoundColumn DataField="CO_LinkPhone" HeaderText="联系电话"/>
		<asp:BoundColumn DataField="CreateTime" HeaderText="申请时间" DataFormatString="{0:yyyy-MM-dd}"/>
		<asp:BoundColumn DataField="CreateTime" HeaderText="申请时间" DataFormatString="{0:yyyy-MM-dd}"/>
		<asp:HyperLinkColumn Text="查看" HeaderText="详细" DataNavigateUrlField="id" DataNavigateUrlFormatString="Negotiate.aspx?id={0}"/>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无记录</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
