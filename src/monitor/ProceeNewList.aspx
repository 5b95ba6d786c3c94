<%@ Page language="c#" Codebehind="ProceeNewList.aspx.cs" AutoEventWireup="false" Inherits="Admin.monitor.ProceeNewList" %>
<%-- Page Admin.monitor.ProceeNewList: 绿色通道办理统计. --%>
<html><head><meta charset="utf-8"><title>绿色通道办理统计</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server" /><input type="hidden" id="Subject_Name" runat="server" />
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>绿色通道办理统计</b>&nbsp;<asp:Label id="labmsg" runat="server" /></td>
		<td align="right"><asp:DropDownList id="ddl_dept" runat="server" />&nbsp;从 <bbtime:DatePicker id="dpBegin" runat="server" /> 至 <bbtime:DatePicker id="dpEnd" runat="server" />
			<asp:Button id="btnQuery" runat="server" Text="查询" />&nbsp;<asp:LinkButton id="lbtnExcel" runat="server">导出Excel</asp:LinkButton></td>
	</tr>
</table>
<asp:DataGrid id="grdZFOpenList" runat="server" AutoGenerateColumns="False" ShowFooter="True" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<FooterStyle Font-Bold="True" />
	<Columns>
		<asp:BoundColumn DataField="dn" HeaderText="部门编号" FooterText="合计" />
		<asp:BoundColumn DataField="name" HeaderText="部门" />
		<asp:BoundColumn DataField="code" HeaderText="栏目代码" />
		<asp:BoundColumn DataField="id" HeaderText="栏目编号" />
		<asp:TemplateColumn HeaderText="统计期间"><ItemTemplate><%# BeginTime %>至<%# EndTime %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="申请总数"><ItemTemplate><asp:Label id="GreenAlleywayCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="未签收"><ItemTemplate><asp:Label id="weiqianshouCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="已签收"><ItemTemplate><asp:Label id="yiqianshouCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="已处理"><ItemTemplate><asp:Label id="yichuliCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="已退件"><ItemTemplate><asp:Label id="yituijianCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
</form>
</body></html>
