<%@ Page language="c#" Codebehind="AddKeyword.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoMrg.AddKeyword" %>
<%-- Page Admin.InfoMrg.AddKeyword: 新增关键字. --%>
<html><head><meta charset="utf-8"><title>新增关键字</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="CategoryId" runat="server"/>
<h3>新增关键字</h3>
<p>关键字：<asp:TextBox id="tbKey" runat="server" MaxLength="200"/>
 <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="tbKey" ErrorMessage="请输入关键字" Display="Dynamic"/></p>
<p><asp:Button id="btnOk" runat="server" Text="确定"/> <input type="button" value="返回" onclick="location.href='KeyAdmin.aspx'"/></p>
</form>
</body></html>
