<%@ Control language="c#" Codebehind="tj_month.ascx.cs" AutoEventWireup="false" Inherits="Admin.CounterInfo.tj_month" %>
<%-- User control Admin.CounterInfo.tj_month: visits of the last 12 months. --%>
<p><b>最近12个月访问统计</b></p>
<%= show_month_data(0) %>
<table border="0" cellspacing="0" cellpadding="0">
	<tr height="100">
		<td align="right" valign="top" width="40"><asp:Label id="lbhigh1" runat="server"/><br><br><asp:Label id="lbhigh2" runat="server"/><br><br><asp:Label id="lbhigh3" runat="server"/><br><br><asp:Label id="lbhigh4" runat="server"/></td>
		<td width="10"></td>
		<%= show_month_data(1) %>
	</tr>
</table>
<p><b>全部访问按月统计</b></p>
<%= show_month_data(2) %>
<table border="0" cellspacing="0" cellpadding="0">
	<tr height="100">
		<td align="right" valign="top" width="40"><asp:Label id="lbhigh5" runat="server"/><br><br><asp:Label id="lbhigh6" runat="server"/><br><br><asp:Label id="lbhigh7" runat="server"/><br><br><asp:Label id="lbhigh8" runat="server"/></td>
		<td width="10"></td>
		<%= show_month_data(3) %>
	</tr>
</table>
<p><b>按年统计</b></p>
<table border="0" cellspacing="0" cellpadding="2">
<%= show_month_data(4) %>
</table>
