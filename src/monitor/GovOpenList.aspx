<%@ Page language="c#" Codebehind="GovOpenList.aspx.cs" AutoEventWireup="false" Inherits="Admin.monitor.GovOpenList" %>
<%-- Page Admin.monitor.GovOpenList: 政务公开维护监控. --%>
<html><head><meta charset="utf-8"><title>政务公开维护监控</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server" /><input type="hidden" id="Subject_Name" runat="server" />
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>政务公开维护监控</b>&nbsp;<asp:Label id="labmsg" runat="server" /></td>
		<td align="right"><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="TimeQuery.aspx?type=GovOpen">按时间查询</asp:HyperLink>&nbsp;
			<asp:LinkButton id="lbtnExcel" runat="server">导出Excel</asp:LinkButton></td>
	</tr>
</table>
<asp:DataGrid id="grdZFOpenList" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:BoundColumn DataField="name" HeaderText="部门" />
		<asp:TemplateColumn HeaderText="部门动态"><ItemTemplate><asp:Label id="DeptDongTai" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="法律法规"><ItemTemplate><asp:Label id="FaLvFaGui" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="部门照片更新"><ItemTemplate><asp:Label id="photoEditTime" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="领导分工更新"><ItemTemplate><asp:Label id="fengongEditTime" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="部门职能更新"><ItemTemplate><asp:Label id="deptZNEditTime" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="部门动态更新"><ItemTemplate><asp:Label id="deptDTEditTime" runat="server" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
</form>
</body></html>
