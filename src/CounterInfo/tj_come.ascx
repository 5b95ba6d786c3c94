<%@ Control language="c#" Codebehind="tj_come.ascx.cs" AutoEventWireup="false" Inherits="Admin.CounterInfo.tj_come" %>
<%-- User control Admin.CounterInfo.tj_come: referrer statistics, referring sites and pages (top 40 each). --%>
<p><b>来路网站统计（前40位）</b></p>
<table border="0" cellspacing="0" cellpadding="2">
<%= show_come_data(0) %>
</table>
<p><b>来路页面统计（前40位）</b></p>
<table border="0" cellspacing="0" cellpadding="2">
<%= show_come_data(1) %>
</table>
