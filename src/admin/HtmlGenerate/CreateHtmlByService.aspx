<%@ Page language="c#" Codebehind="CreateHtmlByService.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.HtmlGenerate.CreateHtmlByService" %>
<%-- Page Admin.admin.HtmlGenerate.CreateHtmlByService: 生成网上办事首页. --%>
<html><head><meta charset="utf-8"><title>生成网上办事首页</title><script src="../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>生成网上办事首页</h3>
<p>从前台网站取回网上办事首页（service/newIndex.aspx），另存为静态页面 default.html。</p>
<p><asp:Button id="ButADD" runat="server" Text="生成"/></p>
</form>
</body></html>
