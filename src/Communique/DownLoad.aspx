<%@ Page language="c#" Codebehind="DownLoad.aspx.cs" AutoEventWireup="false" Inherits="Admin.Communique.DownLoad" %>
<%-- Page Admin.Communique.DownLoad: 下载. --%>
<html><head><meta charset="utf-8"><title>下载</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Panel id="PanelTrack" runat="server"></asp:Panel>
</form>
</body></html>
