<%@ Page language="c#" Codebehind="ProcPrint.aspx.cs" AutoEventWireup="false" Inherits="Admin.ProceedingManager.ProcPrint" %>
<%-- Page Admin.ProceedingManager.ProcPrint: 打印办事事项. --%>
<html><head><meta charset="utf-8"><title>打印办事事项</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>办事事项一览</h3>
<p><input type="button" value="打印" onclick="window.print()">
	<asp:ImageButton id="imgbtn_createxcel" runat="server" AlternateText="导出Excel" ImageUrl="../skin/skin1/images/excel.gif"></asp:ImageButton></p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="true" Width="100%" CellPadding="3"></asp:DataGrid>
</form>
</body></html>
