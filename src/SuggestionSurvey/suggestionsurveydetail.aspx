<%@ Page language="c#" Codebehind="suggestionsurveydetail.aspx.cs" AutoEventWireup="false" Inherits="Admin.SuggestionSurvey.SuggestionSurveyDetail" %>
<%-- Page Admin.SuggestionSurvey.SuggestionSurveyDetail: 意见详情. --%>
<html><head><meta charset="utf-8"><title>意见详情</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>意见详情</h3>
<input type="hidden" id="CategoryId" runat="server"/>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>项目名称</td><td><asp:TextBox id="tbName" runat="server" ReadOnly="true" Width="400px"/></td></tr>
	<tr><td>项目内容</td><td><asp:TextBox id="tbContent" runat="server" ReadOnly="true" TextMode="MultiLine" Rows="4" Width="400px"/></td></tr>
	<tr><td>现状</td><td><asp:TextBox id="tbCurrentStatus" runat="server" ReadOnly="true" TextMode="MultiLine" Rows="4" Width="400px"/></td></tr>
	<tr><td>建议</td><td><textarea id="taSuggestion" runat="server" readonly="readonly" rows="6" cols="60"></textarea></td></tr>
	<tr><td>建议人</td><td><asp:TextBox id="tbSuggester" runat="server" ReadOnly="true"/></td></tr>
	<tr><td>地址</td><td><asp:TextBox id="tbAddress" runat="server" ReadOnly="true" Width="400px"/></td></tr>
	<tr><td>电话</td><td><asp:TextBox id="tbPhone" runat="server" ReadOnly="true"/></td></tr>
	<tr><td>电子邮件</td><td><asp:TextBox id="tbEmail" runat="server" ReadOnly="true"/></td></tr>
	<tr><td>公开</td><td><asp:CheckBox id="cbIsOpen" runat="server" Enabled="false" Text="同意公开"/></td></tr>
</table>
<input type="button" value="返回" onclick="history.back()"/>
</form>
</body></html>
