<%@ Page language="c#" Codebehind="tz.aspx.cs" AutoEventWireup="false" Inherits="Admin.skin.skin1.tz" %>
<%-- Page Admin.skin.skin1.tz: 跳转. --%>
<html><head><meta charset="utf-8"><title>跳转</title><script src="../../js/common.js"></script></head><body></body></html>
