<%@ Page language="c#" Codebehind="attention.aspx.cs" AutoEventWireup="false" Inherits="WebUI.Common.attention" %>
<%-- Page WebUI.Common.attention: 图片新闻. --%>
<html><head><meta charset="utf-8"><title>图片新闻</title><script src="../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:HyperLink id="HplkImg" runat="server"/><asp:HyperLink id="ImgID" runat="server"/>
<asp:Repeater id="rpList" runat="server">
<HeaderTemplate><table border="0" cellpadding="4"><tr></HeaderTemplate>
<ItemTemplate><td align="center"><a href='<%# DataBinder.Eval(Container.DataItem, "Link") %>' target="_blank"><img src='<%# DataBinder.Eval(Container.DataItem, "imgurl") %>' width="160" alt=""><br><%# DataBinder.Eval(Container.DataItem, "title") %></a></td></ItemTemplate>
<FooterTemplate></tr></table></FooterTemplate>
</asp:Repeater>
</form>
</body></html>
