<%@ Page language="c#" Codebehind="excelList.aspx.cs" AutoEventWireup="false" Inherits="obdeza.admin.GovMsg.ExcelList" %>
<%-- Page obdeza.admin.GovMsg.ExcelList: 导出Excel. --%>
<html><head><meta charset="utf-8"><title>导出Excel</title><script src="../../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<div>导出Excel：统计页面上的“导出Excel”把当前统计表存成 Excel 文件。</div>
<ul>
	<li><a href="../../../GovMsg/GovMessageList.aspx">政府信息公开发布统计</a></li>
	<li><a href="../../../GovMsg/GovMessageBrowseList.aspx">政府信息公开目录统计</a></li>
</ul>
</form>
</body></html>
