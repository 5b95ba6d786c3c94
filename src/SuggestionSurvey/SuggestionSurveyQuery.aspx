<%@ Page language="c#" Codebehind="SuggestionSurveyQuery.aspx.cs" AutoEventWireup="false" Inherits="Admin.SuggestionSurvey.SuggestionSurveyQuery" %>
<%-- Page Admin.SuggestionSurvey.SuggestionSurveyQuery: 意见查询. --%>
<html><head><meta charset="utf-8"><title>意见查询</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>项目名称</td><td><asp:TextBox id="tbName" runat="server"/></td></tr>
	<tr><td>项目内容</td><td><asp:TextBox id="tbContent" runat="server"/></td></tr>
	<tr><td>提交时间</td><td><asp:TextBox id="StartDateTiem" runat="server" placeholder="yyyy-mm-dd"/> 至 <asp:TextBox id="EndDateTime" runat="server" placeholder="yyyy-mm-dd"/></td></tr>
</table>
<input type="button" id="Query" runat="server" value="查询"/>
</form>
</body></html>
