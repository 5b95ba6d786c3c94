<%@ Page language="c#" Codebehind="stat.aspx.cs" AutoEventWireup="false" Inherits="Admin.CounterInfo.stat" %>
