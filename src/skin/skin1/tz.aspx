<%@ Page language="c#" Codebehind="tz.aspx.cs" AutoEventWireup="false" Inherits="Admin.skin.skin1.tz" %>
<html><head><meta charset="utf-8"><title>跳转</title><script src="../../js/common.js"></script></head><body></body></html>
