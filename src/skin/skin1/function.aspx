<%@ Page language="c#" Codebehind="function.aspx.cs" AutoEventWireup="false" Inherits="Admin.skin.skin1.function" %>
<%-- Page Admin.skin.skin1.function: 功能说明. --%>
<html><head><meta charset="utf-8"><title>功能说明</title><script src="../../js/common.js"></script></head>
<body style="font-size:14px">
<p>请从上方选择功能模块，再从左侧菜单选择要进行的操作。</p>
</body></html>
