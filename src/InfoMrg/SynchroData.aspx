<%@ Page language="c#" Codebehind="SynchroData.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoMrg.SynchroData" %>
<%-- Page Admin.InfoMrg.SynchroData: 栏目数据同步. --%>
<html><head><meta charset="utf-8"><title>栏目数据同步</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>栏目数据同步</h3>
<p><asp:Label id="LabelInfo" runat="server"/></p>
</form>
</body></html>
