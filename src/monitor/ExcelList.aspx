<%@ Page language="c#" Codebehind="ExcelList.aspx.cs" AutoEventWireup="false" Inherits="Admin.monitor.ExcelList" %>
<%-- Page Admin.monitor.ExcelList: 导出Excel. --%>
<html><head><meta charset="utf-8"><title>导出Excel</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="True" BorderWidth="1" />
</form>
</body></html>
