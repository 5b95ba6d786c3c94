<%@ Page language="c#" Codebehind="about.aspx.cs" AutoEventWireup="false" Inherits="obdeza.admin.skin.skin1.about" %>
<%-- Page obdeza.admin.skin.skin1.about: 首页. --%>
<html><head><meta charset="utf-8"><title>首页</title></head>
<body></body></html>
