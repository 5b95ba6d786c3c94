<%@ Page language="c#" Codebehind="ProcSumNewList.aspx.cs" AutoEventWireup="false" Inherits="Admin.monitor.ProcSunNewList" %>
<%-- Page Admin.monitor.ProcSunNewList: 办事事项维护统计. --%>
<html><head><meta charset="utf-8"><title>办事事项维护统计</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server" /><input type="hidden" id="Subject_Name" runat="server" />
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>办事事项维护统计</b>&nbsp;<asp:DropDownList id="ddl_dept" runat="server" />&nbsp;<asp:Button id="btnQuery" runat="server" Text="查询" /></td>
		<td align="right"><asp:LinkButton id="lbtnExcel" runat="server">导出Excel</asp:LinkButton></td>
	</tr>
</table>
<asp:DataGrid id="grdZFOpenList" runat="server" AutoGenerateColumns="False" ShowFooter="True" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<FooterStyle Font-Bold="True" />
	<Columns>
		<asp:BoundColumn DataField="dn" HeaderText="部门编号" FooterText="合计" />
		<asp:BoundColumn DataField="name" HeaderText="部门" />
		<asp:TemplateColumn HeaderText="办事事项"><ItemTemplate><asp:Label id="procCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="办事表格"><ItemTemplate><asp:Label id="attchCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="办事指南"><ItemTemplate><asp:Label id="DT_CONTENTCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="常见问题"><ItemTemplate><asp:Label id="PR_SUMMARIZECount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="常用事项"><ItemTemplate><asp:Label id="PE_ISCOMMONCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="绿色通道事项"><ItemTemplate><asp:Label id="PR_ISSCHEDULECount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="法律法规"><ItemTemplate><asp:Label id="PROCEEDLAWCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
</form>
</body></html>
