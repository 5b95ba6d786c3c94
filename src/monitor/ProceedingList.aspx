<%@ Page language="c#" Codebehind="ProceedingList.aspx.cs" AutoEventWireup="false" Inherits="Admin.monitor.ProceedingList" %>
<%-- Page Admin.monitor.ProceedingList: 网上办事监控. --%>
<html><head><meta charset="utf-8"><title>网上办事监控</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server" /><input type="hidden" id="Subject_Name" runat="server" />
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>网上办事监控</b>&nbsp;<asp:Label id="labmsg" runat="server" /></td>
		<td align="right"><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="TimeQuery.aspx?type=ProceedingList">按时间查询</asp:HyperLink>&nbsp;
			<asp:LinkButton id="lbtnExcel" runat="server">导出Excel</asp:LinkButton></td>
	</tr>
</table>
<asp:DataGrid id="grdZFOpenList" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:BoundColumn DataField="name" HeaderText="部门" />
		<asp:TemplateColumn HeaderText="绿色通道"><ItemTemplate><asp:Label id="GreenAlleywayCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="办理中"><ItemTemplate><asp:Label id="Greening" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="未通过"><ItemTemplate><asp:Label id="NoPassGreen" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="已通过"><ItemTemplate><asp:Label id="PassGreen" runat="server" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
</form>
</body></html>
