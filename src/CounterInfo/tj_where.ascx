<%@ Control language="c#" Codebehind="tj_where.ascx.cs" AutoEventWireup="false" Inherits="Admin.CounterInfo.tj_where" %>
<%-- User control Admin.CounterInfo.tj_where: visitor regions (top 40). --%>
<p><b>访问者地区统计（前40位）</b></p>
<table border="0" cellspacing="0" cellpadding="2">
<%= show_where_data() %>
</table>
