<%@ Control language="c#" Codebehind="tj_page.ascx.cs" AutoEventWireup="false" Inherits="Admin.CounterInfo.tj_page" %>
<%-- User control Admin.CounterInfo.tj_page: visited pages (top 40). --%>
<p><b>被访页面统计（前40位）</b></p>
<table border="0" cellspacing="0" cellpadding="2">
<%= show_page_data() %>
</table>
