<%@ Control language="c#" Codebehind="tj_ip.ascx.cs" AutoEventWireup="false" Inherits="Admin.CounterInfo.tj_ip" %>
<%-- User control Admin.CounterInfo.tj_ip: visitor IPs (top 40). --%>
<p><b>访问者IP统计（前40位）</b></p>
<table border="0" cellspacing="0" cellpadding="2">
<%= show_ip_data() %>
</table>
