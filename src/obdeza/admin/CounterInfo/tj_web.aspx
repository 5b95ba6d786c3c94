<%@ Page language="c#" Codebehind="tj_web.aspx.cs" AutoEventWireup="false" Inherits="obdeza.admin.CounterInfo.tj_web" %>
