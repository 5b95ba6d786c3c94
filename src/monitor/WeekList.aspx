<%@ Page language="c#" Codebehind="WeekList.aspx.cs" AutoEventWireup="false" Inherits="Admin.monitor.WeekList" %>
<%-- Page Admin.monitor.WeekList: 每周之最统计. --%>
<html><head><meta charset="utf-8"><title>每周之最统计</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server" /><input type="hidden" id="Subject_Name" runat="server" />
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>每周之最统计</b>&nbsp;<asp:Label id="labmsg" runat="server" /></td>
		<td align="right"><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="TimeQuery.aspx?type=WeekList">按时间查询</asp:HyperLink>&nbsp;
			<asp:LinkButton id="lbtnExcel" runat="server">导出Excel</asp:LinkButton></td>
	</tr>
</table>
<asp:DataGrid id="grdZFOpenList" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:BoundColumn DataField="name" HeaderText="部门" />
		<asp:TemplateColumn HeaderText="部门动态"><ItemTemplate><asp:Label id="DeptDTCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="最近维护时间"><ItemTemplate><asp:Label id="DeptWHTime" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="未回复信件"><ItemTemplate><asp:Label id="Content_CountSize" runat="server" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
</form>
</body></html>
