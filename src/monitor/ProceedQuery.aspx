<%@ Page language="c#" Codebehind="ProceedQuery.aspx.cs" AutoEventWireup="false" Inherits="Admin.monitor.ProceedQuery" %>
<%-- Page Admin.monitor.ProceedQuery: 网上办事维护. --%>
<html><head><meta charset="utf-8"><title>网上办事维护</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server" /><input type="hidden" id="Subject_Name" runat="server" />
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b><asp:Label id="lblProceedName" runat="server" /></b></td>
		<td align="right"><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="TimeQuery.aspx?type=ProceedSum">重新查询</asp:HyperLink>&nbsp;
			<asp:LinkButton id="lbtnExcel" runat="server" Visible="False">导出Excel</asp:LinkButton></td>
	</tr>
</table>
<asp:DataGrid id="grdProceed" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:BoundColumn DataField="dt_name" HeaderText="部门" />
		<asp:BoundColumn DataField="proNum" HeaderText="事项" />
		<asp:BoundColumn DataField="tabNum" HeaderText="表格" />
		<asp:BoundColumn DataField="guideNum" HeaderText="办事指南" />
		<asp:BoundColumn DataField="quNum" HeaderText="常见问题" />
		<asp:BoundColumn DataField="commNum" HeaderText="常用事项" />
		<asp:BoundColumn DataField="greenNum" HeaderText="绿色通道" />
		<asp:BoundColumn DataField="accNum" HeaderText="网上受理" />
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无事项</asp:Label>
<bb:TPager id="TPager1" runat="server" Visible="False" />
</form>
</body></html>
