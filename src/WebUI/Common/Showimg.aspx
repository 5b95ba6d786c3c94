<%@ Page language="c#" Codebehind="Showimg.aspx.cs" AutoEventWireup="false" Inherits="WebUI.Common.showimg" %>
<%-- Page WebUI.Common.showimg: 图片. --%>
<html><head><meta charset="utf-8"><title>图片</title><script src="../../js/common.js"></script></head>
<body>
<p>没有找到该文件。</p>
</body></html>
