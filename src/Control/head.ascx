<%@ Control language="c#" Codebehind="head.ascx.cs" AutoEventWireup="false" Inherits="Admin.head" %>
<%-- User control Admin.head: the header line of every page (current position: module and menu). --%>
<div style="padding:4px 0;border-bottom:1px solid #999;margin-bottom:6px">当前位置：<asp:Label id="lblModule" runat="server" /><asp:Label id="lblMenu" runat="server" Visible="false" /></div>
