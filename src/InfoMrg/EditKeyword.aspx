<%@ Page language="c#" Codebehind="EditKeyword.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoMrg.EditKeyword" %>
<%-- Page Admin.InfoMrg.EditKeyword: 修改关键字. --%>
<html><head><meta charset="utf-8"><title>修改关键字</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="keywordId" runat="server"/>
<h3>修改关键字</h3>
<p>关键字：<asp:TextBox id="tbKey" runat="server" MaxLength="200"/></p>
<p><asp:Button id="btnOk" runat="server" Text="确定"/> <input type="button" value="返回" onclick="location.href='KeyAdmin.aspx'"/></p>
</form>
</body></html>
