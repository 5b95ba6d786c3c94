<%@ Page language="c#" Codebehind="ClickList.aspx.cs" AutoEventWireup="false" Inherits="Admin.monitor.ClickList" %>
<%-- Page Admin.monitor.ClickList: 网站日访问量监控. --%>
<html><head><meta charset="utf-8"><title>网站日访问量监控</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server" /><input type="hidden" id="Subject_Name" runat="server" />
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>网站访问量监控</b>&nbsp;<asp:Label id="labmsg" runat="server" /></td>
		<td align="right"><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="TimeQuery.aspx?type=clicknum">按时间查询</asp:HyperLink>&nbsp;
			<asp:LinkButton id="lbtnExcel" runat="server">导出Excel</asp:LinkButton></td>
	</tr>
</table>
<asp:DataGrid id="grdChickList" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:BoundColumn DataField="TITLE" HeaderText="页面" />
		<asp:HyperLinkColumn DataNavigateUrlField="URL" DataTextField="URL" HeaderText="地址" Target="_blank" />
		<asp:BoundColumn DataField="CLICKCOUNT" HeaderText="访问次数" />
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">没有访问记录</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
