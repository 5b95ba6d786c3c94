<%@ Page language="c#" Codebehind="Showimgex.aspx.cs" AutoEventWireup="false" Inherits="WebUI.Common.showimgex" %>
<%-- Page WebUI.Common.showimgex: 图片. --%>
<html><head><meta charset="utf-8"><title>图片</title><script src="../../js/common.js"></script></head>
<body>
<p>没有找到该文件。</p>
</body></html>
