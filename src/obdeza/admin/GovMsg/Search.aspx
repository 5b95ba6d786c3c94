<%@ Page language="c#" Codebehind="Search.aspx.cs" AutoEventWireup="false" Inherits="obdeza.admin.GovMsg.Search" %>
<%-- Page obdeza.admin.GovMsg.Search: 政府信息公开查询. --%>
<html><head><meta charset="utf-8"><title>政府信息公开查询</title><script src="../../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<div>政府信息公开查询</div>
<ul>
	<li><a href="../../../GovMsg/SearchTitle.aspx">信息公开目录查询</a></li>
	<li><a href="../../../GovMsg/InfoSearch.aspx">公开信息查询</a></li>
	<li><a href="../../../GovMsg/SkimSearch.aspx?type=num">发布数统计</a></li>
	<li><a href="../../../GovMsg/SkimSearch.aspx?type=skim">浏览数统计</a></li>
	<li><a href="excelList.aspx">导出Excel</a></li>
</ul>
</form>
</body></html>
