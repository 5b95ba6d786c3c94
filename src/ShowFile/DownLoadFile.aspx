<%@ Page language="c#" Codebehind="DownLoadFile.aspx.cs" AutoEventWireup="false" Inherits="Admin.ShowFile.DownLoadFile" %>
<%-- Page Admin.ShowFile.DownLoadFile: 下载附件. --%>
<html><head><meta charset="utf-8"><title>下载附件</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server"><asp:Panel id="PanelTrack" runat="server" Visible="false"><p>该文件请下载后查看：<a href="DownLoadFile.aspx?id=<%=id%>&amp;isDownLoad=1">下载</a></p></asp:Panel><p>没有找到该文件。</p></form>
</body></html>
