<%@ Control language="c#" Codebehind="tj_week.ascx.cs" AutoEventWireup="false" Inherits="Admin.CounterInfo.tj_week" %>
<%-- User control Admin.CounterInfo.tj_week: visits of the last 7 days. --%>
<p><b>最近7天访问统计</b></p>
<%= show_week_data(0) %>
<table border="0" cellspacing="0" cellpadding="0">
	<tr height="100">
		<td align="right" valign="top" width="40"><asp:Label id="lbhigh1" runat="server"/><br><br><asp:Label id="lbhigh2" runat="server"/><br><br><asp:Label id="lbhigh3" runat="server"/><br><br><asp:Label id="lbhigh4" runat="server"/></td>
		<td width="10"></td>
		<%= show_week_data(1) %>
	</tr>
</table>
<p><b>全部访问按星期统计</b></p>
<%= show_week_data(2) %>
<table border="0" cellspacing="0" cellpadding="0">
	<tr height="100">
		<td align="right" valign="top" width="40"><asp:Label id="lbhigh5" runat="server"/><br><br><asp:Label id="lbhigh6" runat="server"/><br><br><asp:Label id="lbhigh7" runat="server"/><br><br><asp:Label id="lbhigh8" runat="server"/></td>
		<td width="10"></td>
		<%= show_week_data(3) %>
	</tr>
</table>
