<%@ Control language="c#" Codebehind="tj_soft.ascx.cs" AutoEventWireup="false" Inherits="Admin.CounterInfo.tj_soft" %>
<%-- User control Admin.CounterInfo.tj_soft: visitor browsers. --%>
<p><b>浏览器统计</b></p>
<%= show_soft_data(0) %>
<table border="0" cellspacing="0" cellpadding="0">
	<tr height="100">
		<td align="right" valign="top" width="40"><asp:Label id="lbhigh1" runat="server"/><br><br><asp:Label id="lbhigh2" runat="server"/><br><br><asp:Label id="lbhigh3" runat="server"/><br><br><asp:Label id="lbhigh4" runat="server"/></td>
		<td width="10"></td>
		<%= show_soft_data(1) %>
		<td width="10"><img src="images/tu_back_right.gif"></td>
	</tr>
	<tr><td align="right"><font face="Arial">0</font></td><td width="10"></td><%= show_soft_data(2) %></tr>
</table>
<p><b>操作系统统计</b></p>
<%= show_os_data(0) %>
<table border="0" cellspacing="0" cellpadding="0">
	<tr height="100">
		<td align="right" valign="top" width="40"><asp:Label id="lbhigh5" runat="server"/><br><br><asp:Label id="lbhigh6" runat="server"/><br><br><asp:Label id="lbhigh7" runat="server"/><br><br><asp:Label id="lbhigh8" runat="server"/></td>
		<td width="10"></td>
		<%= show_os_data(1) %>
		<td width="10"><img src="images/tu_back_right.gif"></td>
	</tr>
	<tr><td align="right"><font face="Arial">0</font></td><td width="10"></td><%= show_os_data(2) %></tr>
</table>
<p><b>屏幕宽度统计</b></p>
<table border="0" cellspacing="0" cellpadding="2">
<%= show_width_data() %>
</table>
