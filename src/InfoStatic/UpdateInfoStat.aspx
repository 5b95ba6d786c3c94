<%@ Page language="c#" Codebehind="UpdateInfoStat.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoStatic.UpdateInfoStat" %>
<%-- Page Admin.InfoStatic.UpdateInfoStat: 信息更新情况统计. --%>
<html><head><meta charset="utf-8"><title>信息更新情况统计</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="StartDateTime" runat="server"/>
<input type="hidden" id="EndDateTime" runat="server"/>
<h3><%= HttpUtility.HtmlEncode(Title) %></h3>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:BoundColumn DataField="SubjectName" HeaderText="栏目"/>
		<asp:BoundColumn DataField="UpdateCount" HeaderText="更新信息数"/>
		<asp:BoundColumn DataField="LastUpdateTime" HeaderText="最近更新" DataFormatString="{0:yyyy-MM-dd}"/>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无记录</asp:Label>
<p><a href="UpdateInfoStatQuery.aspx">重新统计</a></p>
</form>
</body></html>
