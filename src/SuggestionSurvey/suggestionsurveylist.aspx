<%@ Page language="c#" Codebehind="suggestionsurveylist.aspx.cs" AutoEventWireup="false" Inherits="Admin.SuggestionSurvey.SuggestionSurveyList" %>
<%-- Page Admin.SuggestionSurvey.SuggestionSurveyList: 意见征集. --%>
<html><head><meta charset="utf-8"><title>意见征集</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<h3><asp:Label id="lblTitle" runat="server"/></h3>
<p><a href="SuggestionSurveyQuery.aspx">查询</a></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:HyperLinkColumn DataTextField="name" DataNavigateUrlField="id" DataNavigateUrlFormatString="suggestionsurveydetail.aspx?id={0}" HeaderText="项目名称"/>
		<asp:BoundColumn DataField="currentStatus" HeaderText="现状"/>
		<asp:BoundColumn DataField="suggester" HeaderText="建议人"/>
		<asp:BoundColumn DataField="addTime" HeaderText="提交时间" DataFormatString="{0:yyyy-MM-dd HH:mm}"/>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无意见</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
