<%@ Page language="c#" Codebehind="Main1.aspx.cs" AutoEventWireup="false" Inherits="obdeza.admin.skin.skin1.main1" %>
<%-- Page obdeza.admin.skin.skin1.main1: 首页. --%>
<html><head><meta charset="utf-8"><title>首页</title></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="statValue" runat="server" />
<table width="100%" border="0" cellpadding="4" cellspacing="0">
	<tr valign="top">
		<td width="50%"><b>最新信息</b>
			<asp:DataGrid id="dgLatestContent" runat="server" AutoGenerateColumns="False" DataKeyField="contentID" Width="100%" CellPadding="3" BorderWidth="1">
				<HeaderStyle Font-Bold="True" />
				<Columns>
					<asp:HyperLinkColumn DataNavigateUrlField="URL" DataTextField="TITLE" HeaderText="标题" Target="_blank" />
					<asp:BoundColumn DataField="INSERTTIME" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd}" />
				</Columns>
			</asp:DataGrid></td>
		<td width="50%"><b>访问排行</b>
			<a href="main1.aspx?statId=0">本月</a> <a href="main1.aspx?statId=1">上月</a> <a href="main1.aspx?statId=2">历史</a>
			<asp:DataGrid id="dgStat" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="3" BorderWidth="1">
				<HeaderStyle Font-Bold="True" />
				<Columns>
					<asp:HyperLinkColumn DataNavigateUrlField="URL" DataTextField="TITLE" HeaderText="页面" Target="_blank" />
					<asp:BoundColumn DataField="CLICKCOUNT" HeaderText="访问次数" />
				</Columns>
			</asp:DataGrid></td>
	</tr>
</table>
<script>
// Marks the period shown (statValue: 0 this month, 1 last month, 2 all time).
var links = document.getElementsByTagName('a'), v = document.getElementById('statValue').value;
for (var i = 0; i < links.length; i++)
	if (links[i].href.indexOf('statId=' + v) >= 0) links[i].style.fontWeight = 'bold';
</script>
</form>
</body></html>
