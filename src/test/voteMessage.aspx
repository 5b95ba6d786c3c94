<%@ Page language="c#" Codebehind="voteMessage.aspx.cs" AutoEventWireup="false" Inherits="Admin.test.voteMessage" %>
<%-- Page Admin.test.voteMessage: 投票成功. --%>
<html><head><meta charset="utf-8"><title>投票成功</title></head>
<body>
<p>投票成功，感谢您的参与！</p>
<p><a href='questionnaireResult.aspx?QN_ID=<%= qnid %>&qn_name=<%= Server.UrlEncode(qnname) %>'>查看“<%= Server.HtmlEncode(qnname) %>”的结果</a>
 <a href="javascript:window.close()">关闭</a></p>
</body></html>
