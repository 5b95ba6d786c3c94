<%@ Control language="c#" Codebehind="counterMenu.ascx.cs" AutoEventWireup="false" Inherits="Admin.CounterInfo.counterMenu" %>
<%-- User control Admin.CounterInfo.counterMenu: the menu of the visit statistics (links to each report). --%>
<table border="1" cellspacing="0" cellpadding="4" width="100%">
	<tr><th>统计项目</th></tr>
	<tr><td><asp:LinkButton id="lkb_tjmain" runat="server" Text="统计概况"/></td></tr>
	<tr><td><asp:LinkButton id="lkb_tjall" runat="server" Text="综合统计"/></td></tr>
	<tr><td><asp:LinkButton id="lkb_tjhour" runat="server" Text="24小时统计"/></td></tr>
	<tr><td><asp:LinkButton id="lkb_tjday" runat="server" Text="日统计"/></td></tr>
	<tr><td><asp:LinkButton id="lkb_tjweek" runat="server" Text="周统计"/></td></tr>
	<tr><td><asp:LinkButton id="lkb_tjmonth" runat="server" Text="月统计"/></td></tr>
	<tr><td><asp:LinkButton id="lkb_tjcome1" runat="server" Text="来路统计"/></td></tr>
	<tr><td><asp:LinkButton id="lkb_tjpage" runat="server" Text="被访页面"/></td></tr>
	<tr><td><asp:LinkButton id="lkb_tjip" runat="server" Text="访问者IP"/></td></tr>
	<tr><td><asp:LinkButton id="lkb_tjsoft" runat="server" Text="客户端软件"/></td></tr>
	<tr><td><asp:LinkButton id="lkb_tjwhere" runat="server" Text="访问者地区"/></td></tr>
	<tr><td><a href="help.aspx?id=">统计帮助</a></td></tr>
</table>
