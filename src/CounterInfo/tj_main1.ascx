<%@ Control language="c#" Codebehind="tj_main1.ascx.cs" AutoEventWireup="false" Inherits="Admin.CounterInfo.tj_main1" %>
<%-- User control Admin.CounterInfo.tj_main1: summary of the visit statistics. --%>
<table border="1" cellspacing="0" cellpadding="4" width="460">
	<tr><th colspan="2">统计概况</th></tr>
	<tr><td width="160">总访问量</td><td><%= intvtotal + intold_count %></td></tr>
	<tr><td>开始统计日期</td><td><%= strvfirst %></td></tr>
	<tr><td>统计天数</td><td><%= dblvdays %></td></tr>
	<tr><td>平均每日访问</td><td><%= dblvdayavg %></td></tr>
	<tr><td>当前在线（20分钟内）</td><td><%= intvonline %></td></tr>
	<tr><td>今日访问</td><td><%= intvtoday %></td></tr>
	<tr><td>昨日访问</td><td><%= intvyesterday %></td></tr>
	<tr><td>预计今日访问</td><td><%= intvguess %></td></tr>
	<tr><td>本年访问</td><td><%= intvthisyear %></td></tr>
	<tr><td>本月访问</td><td><%= intvthismonth %></td></tr>
	<tr><td>最高日访问</td><td><%= inthigh %>（<%= strhightime %>）</td></tr>
	<tr><td>您的访问次数</td><td><%= intvuser %></td></tr>
</table>
