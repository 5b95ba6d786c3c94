<%@ Page language="c#" Codebehind="PublishInfoStat.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoStatic.PublishinfoStat" %>
<%-- Page Admin.InfoStatic.PublishinfoStat: 信息报送积分统计. --%>
<html><head><meta charset="utf-8"><title>信息报送积分统计</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="StartDateTime" runat="server"/>
<input type="hidden" id="EndDateTime" runat="server"/>
<h3><%= HttpUtility.HtmlEncode(Title) %></h3>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:BoundColumn DataField="DeptName" HeaderText="部门"/>
		<asp:BoundColumn DataField="SubmitCount" HeaderText="报送信息数"/>
		<asp:BoundColumn DataField="PublishCount" HeaderText="发布信息数"/>
		<asp:BoundColumn DataField="Score" HeaderText="积分" DataFormatString="{0:0.##}"/>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无记录</asp:Label>
<p><a href="PublishInfoStatQuery.aspx">重新统计</a></p>
</form>
</body></html>
