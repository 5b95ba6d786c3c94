<%@ Page language="c#" Codebehind="tz.aspx.cs" AutoEventWireup="false" Inherits="Admin.proclaim.tz" %>
<%-- Page Admin.proclaim.tz: 跳转. --%>
<html><head><meta charset="utf-8"><title>跳转</title></head>
<body></body></html>
