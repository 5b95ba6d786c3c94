<%@ Page language="c#" Codebehind="NewsList.aspx.cs" AutoEventWireup="false" Inherits="Admin.monitor.NewsList" %>
<%-- Page Admin.monitor.NewsList: 新闻中心维护监控. --%>
<html><head><meta charset="utf-8"><title>新闻中心维护监控</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server" /><input type="hidden" id="Subject_Name" runat="server" />
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>新闻中心维护监控</b>&nbsp;<asp:Label id="labmsg" runat="server" /></td>
		<td align="right"><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="TimeQuery.aspx?type=News">按时间查询</asp:HyperLink>&nbsp;
			<asp:LinkButton id="lbtnExcel" runat="server">导出Excel</asp:LinkButton></td>
	</tr>
</table>
<asp:DataGrid id="grdZFOpenList" runat="server" AutoGenerateColumns="False" ShowFooter="True" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<FooterStyle Font-Bold="True" />
	<Columns>
		<asp:TemplateColumn HeaderText="序号" FooterText="合计"><ItemTemplate><asp:Label id="labNo" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="日期"><ItemTemplate><asp:Label id="labDate" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="图片新闻"><ItemTemplate><asp:Label id="labPicNewsCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="最新消息"><ItemTemplate><asp:Label id="labMessagecount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="重要报道"><ItemTemplate><asp:Label id="labZYBDCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="社区采撷"><ItemTemplate><asp:Label id="labSheQuCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="区域视点"><ItemTemplate><asp:Label id="labQuYuCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="部门小报"><ItemTemplate><asp:Label id="labBMLFCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="专题报道"><ItemTemplate><asp:Label id="labZTBDCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
</form>
</body></html>
