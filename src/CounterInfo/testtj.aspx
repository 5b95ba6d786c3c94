<%@ Page language="c#" Codebehind="testtj.aspx.cs" AutoEventWireup="false" Inherits="Admin.CounterInfo.testtj" %>
<%-- Page Admin.CounterInfo.testtj: 访问统计测试页. --%>
<html><head><meta charset="utf-8"><title>访问统计测试页</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<p>本页嵌入了统计代码，打开本页即记录一次访问：</p>
<script>
document.write("<scr" + "ipt src='stat.aspx?style=counter&referer=" + encodeURIComponent(document.referrer) + "&screenwidth=" + screen.width + "'></scr" + "ipt>");
</script>
<p><asp:Button id="Button1" runat="server" Text="刷新"/></p>
<p><a href="CountPage.aspx">查看统计</a></p>
</form>
</body>
</html>
