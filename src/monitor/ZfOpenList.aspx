<%@ Page language="c#" Codebehind="ZfOpenList.cs" AutoEventWireup="false" Inherits="Admin.monitor.ZfOpenList" %>
<%-- Page Admin.monitor.ZfOpenList: 政府公开维护统计. --%>
<html><head><meta charset="utf-8"><title>政府公开维护统计</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server" /><input type="hidden" id="Subject_Name" runat="server" />
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>政府公开维护统计</b>&nbsp;<asp:Label id="labmsg" runat="server" /></td>
		<td align="right"><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="TimeQuery.aspx?type=zfOpen">按时间查询</asp:HyperLink>&nbsp;
			<asp:LinkButton id="lbtnExcel" runat="server">导出Excel</asp:LinkButton></td>
	</tr>
</table>
<asp:DataGrid id="grdZFOpenList" runat="server" AutoGenerateColumns="False" ShowFooter="True" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<FooterStyle Font-Bold="True" />
	<Columns>
		<asp:BoundColumn DataField="name" HeaderText="部门" FooterText="合计" />
		<asp:BoundColumn DataField="dn" HeaderText="部门编号" />
		<asp:BoundColumn DataField="code" HeaderText="栏目代码" />
		<asp:BoundColumn DataField="id" HeaderText="栏目编号" />
		<asp:TemplateColumn HeaderText="发布信息数"><ItemTemplate><asp:Label id="Content_Count" runat="server" /></ItemTemplate><FooterTemplate><asp:Label id="labContent_count_size" runat="server" /></FooterTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="信息量(字节)"><ItemTemplate><asp:Label id="Content_CountSize" runat="server" /></ItemTemplate><FooterTemplate><asp:Label id="labContent_countsize_size" runat="server" /></FooterTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
</form>
</body></html>
