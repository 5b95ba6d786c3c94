<%@ Page language="c#" Codebehind="showFile.aspx.cs" AutoEventWireup="false" Inherits="Admin.ShowFile.showFile" %>
<%-- Page Admin.ShowFile.showFile: 查看附件. --%>
<html><head><meta charset="utf-8"><title>查看附件</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Panel id="PanelTrack" runat="server" Visible="false"><p>该 Word 文档请下载后查看：<a href="showFile.aspx?id=<%=id%>&amp;tableType=<%=tableType%>&amp;isDownLoad=1">下载</a></p></asp:Panel>
</form>
</body></html>
