<%@ Page language="c#" Codebehind="publicserverList.aspx.cs" AutoEventWireup="false" Inherits="obdeza.admin.PublicService.publicServiceAdd" %>
<%-- Page obdeza.admin.PublicService.publicServiceAdd: 公众服务. --%>
<html><head><meta charset="utf-8"><title>公众服务</title><script src="../../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<p>公众服务事项的维护在 <a href="../../../PublicService/publicServiceList.aspx">公众服务列表</a> 中进行。</p>
</form>
</body></html>
