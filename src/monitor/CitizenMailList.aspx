<%@ Page language="c#" Codebehind="CitizenMailList.aspx.cs" AutoEventWireup="false" Inherits="Admin.monitor.CitizenMailList" %>
<%-- Page Admin.monitor.CitizenMailList: 市民来信统计. --%>
<html><head><meta charset="utf-8"><title>市民来信统计</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server" /><input type="hidden" id="Subject_Name" runat="server" />
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>市民来信统计</b>&nbsp;<asp:Label id="labmsg" runat="server" /></td>
		<td align="right">从 <bbtime:DatePicker id="dpBegin" runat="server" /> 至 <bbtime:DatePicker id="dpEnd" runat="server" />
			<asp:Button id="butTongji" runat="server" Text="统计" />&nbsp;<asp:LinkButton id="lbtnExcel" runat="server">导出Excel</asp:LinkButton></td>
	</tr>
</table>
<asp:DataGrid id="grdZFOpenList" runat="server" AutoGenerateColumns="False" ShowFooter="True" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<FooterStyle Font-Bold="True" />
	<Columns>
		<asp:BoundColumn DataField="name" HeaderText="部门" FooterText="合计" />
		<asp:TemplateColumn HeaderText="领导信箱来信"><ItemTemplate><asp:Label id="labldxxcount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="领导信箱未回复"><ItemTemplate><asp:Label id="labldxxwhfcount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="领导信箱已回复"><ItemTemplate><asp:Label id="labldxxyhfcount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="部门信箱来信"><ItemTemplate><asp:Label id="labdeptcount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="部门信箱未回复"><ItemTemplate><asp:Label id="labdeptwhfcount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="部门信箱已回复"><ItemTemplate><asp:Label id="labdeptyhfcount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="投诉信箱来信"><ItemTemplate><asp:Label id="labtscount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="投诉信箱未回复"><ItemTemplate><asp:Label id="labtswhfcount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="投诉信箱已回复"><ItemTemplate><asp:Label id="labtsyhfcount" runat="server" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
</form>
</body></html>
