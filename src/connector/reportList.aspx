<%@ Page language="c#" Codebehind="reportList.aspx.cs" AutoEventWireup="false" Inherits="Admin.connector.reportList" %>
<%-- Page Admin.connector.reportList: 工作联系表. --%>
<html><head><meta charset="utf-8"><title>工作联系表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<h3>工作联系表</h3>
<div><asp:LinkButton id="lbtnExcel" runat="server">导出全部部门的联系表</asp:LinkButton></div>
<asp:DataGrid id="grdZFOpenList" runat="server" AutoGenerateColumns="false" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:BoundColumn DataField="name" HeaderText="部门" />
		<asp:TemplateColumn HeaderText="查看">
			<ItemTemplate><asp:HyperLink id="HyperLink1" runat="server" Target="_blank">查看</asp:HyperLink></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="下载">
			<ItemTemplate><asp:HyperLink id="HyperLink2" runat="server">下载</asp:HyperLink></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
</form>
</body></html>
