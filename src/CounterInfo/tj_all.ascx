<%@ Control language="c#" Codebehind="tj_all.ascx.cs" AutoEventWireup="false" Inherits="Admin.CounterInfo.tj_all" %>
<%-- User control Admin.CounterInfo.tj_all: overall statistics, all visits by year and month. --%>
<p><b>综合统计（全部访问按年、月）</b></p>
<table border="1" cellspacing="0" cellpadding="2">
	<tr><th>年份</th><th>1月</th><th>2月</th><th>3月</th><th>4月</th><th>5月</th><th>6月</th><th>7月</th><th>8月</th><th>9月</th><th>10月</th><th>11月</th><th>12月</th><th>合计</th></tr>
<%= show_all_data() %>
</table>
