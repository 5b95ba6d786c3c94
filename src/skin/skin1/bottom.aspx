<%@ Page language="c#" Codebehind="bottom.aspx.cs" AutoEventWireup="false" Inherits="Admin.skin.skin1.bottom" %>
<%-- Page Admin.skin.skin1.bottom: 版权. --%>
<html><head><meta charset="utf-8"><title>版权</title><script src="../../js/common.js"></script></head>
<body style="margin:2px;font-size:12px;text-align:center">示例区人民政府门户网站管理系统</body></html>
