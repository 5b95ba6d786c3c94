<%@ Page language="c#" Codebehind="logout.aspx.cs" AutoEventWireup="false" Inherits="Admin.skin.skin1.logout" %>
<%-- Page Admin.skin.skin1.logout: 退出. --%>
<html><head><meta charset="utf-8"><title>退出</title><script src="../../js/common.js"></script></head><body></body></html>
