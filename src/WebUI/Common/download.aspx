<%@ Page language="c#" Codebehind="download.aspx.cs" AutoEventWireup="false" Inherits="WebUI.Common.download" %>
<%-- Page WebUI.Common.download: 下载. --%>
<html><head><meta charset="utf-8"><title>下载</title><script src="../../js/common.js"></script></head>
<body>
<p>没有找到该文件。</p>
</body></html>
