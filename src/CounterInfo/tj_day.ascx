<%@ Control language="c#" Codebehind="tj_day.ascx.cs" AutoEventWireup="false" Inherits="Admin.CounterInfo.tj_day" %>
<%-- User control Admin.CounterInfo.tj_day: visits per day (the last 31 days, and all visits by day of the month). --%>
<p><b>最近31天访问统计</b></p>
<%= show_day_data(0) %>
<table border="0" cellspacing="0" cellpadding="0">
	<tr height="100">
		<td align="right" valign="top" width="40"><asp:Label id="lbhigh1" runat="server"/><br><br><asp:Label id="lbhigh2" runat="server"/><br><br><asp:Label id="lbhigh3" runat="server"/><br><br><asp:Label id="lbhigh4" runat="server"/></td>
		<td width="10"></td>
		<%= show_day_data(1) %>
	</tr>
</table>
<p><b>全部访问按日统计</b></p>
<%= show_day_data(2) %>
<table border="0" cellspacing="0" cellpadding="0">
	<tr height="100">
		<td align="right" valign="top" width="40"><asp:Label id="lbhigh5" runat="server"/><br><br><asp:Label id="lbhigh6" runat="server"/><br><br><asp:Label id="lbhigh7" runat="server"/><br><br><asp:Label id="lbhigh8" runat="server"/></td>
		<td width="10"></td>
		<%= show_day_data(3) %>
	</tr>
</table>
