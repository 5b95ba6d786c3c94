<%@ Page language="c#" Codebehind="ProceedSumList.aspx.cs" AutoEventWireup="false" Inherits="Admin.monitor.ProceedSumList" %>
<%-- Page Admin.monitor.ProceedSumList: 网上办事维护. --%>
<html><head><meta charset="utf-8"><title>网上办事维护</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server" /><input type="hidden" id="Subject_Name" runat="server" />
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>网上办事维护统计</b></td>
		<td align="right"><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="TimeQuery.aspx?type=ProceedSum">按部门查询</asp:HyperLink>&nbsp;
			<asp:LinkButton id="lbtnExcel" runat="server">导出Excel</asp:LinkButton></td>
	</tr>
</table>
<table width="100%" border="1" cellpadding="3" cellspacing="0">
	<tr><td>事项总数</td><td>表格</td><td>办事指南</td><td>常见问题</td><td>常用事项</td><td>绿色通道</td><td>网上受理</td></tr>
	<tr><td><%= proNums %></td><td><%= tabNums %></td><td><%= guideNums %></td><td><%= quNums %></td><td><%= commNums %></td><td><%= greenNums %></td><td><%= accNums %></td></tr>
</table>
<asp:DataGrid id="grdAdInfo" runat="server" AutoGenerateColumns="False" DataKeyField="dt_id" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:BoundColumn DataField="dt_id" HeaderText="部门编号" />
		<asp:TemplateColumn HeaderText="部门事项">
			<ItemTemplate>
				<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2" BorderWidth="0">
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
			</ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无事项</asp:Label>
<bb:TPager id="TPager1" runat="server" Visible="False" />
</form>
</body></html>
