<%@ Page language="c#" Codebehind="MailQueryCondition.aspx.cs" AutoEventWireup="false" Inherits="Admin.MailManage.MailQueryCondition" %>
<%-- Page Admin.MailManage.MailQueryCondition: 邮件查询. --%>
<html><head><meta charset="utf-8"><title>邮件查询</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head runat="server" id="head1"/>
<table border="1" cellpadding="4" cellspacing="0">
<tr><td>来信时间</td><td><asp:TextBox id="tbStartTIME" runat="server" Width="100" /> 至 <asp:TextBox id="tbEndTIME" runat="server" Width="100" /> （格式 2026-01-31）</td></tr>
<tr><td>邮箱分类</td><td><bbsel:SelectButton id="sbMailCategory" runat="server" DialogUrl="SelectSubject.aspx" Readonly="true" /></td></tr>
<tr><td>邮箱（姓名）</td><td><asp:TextBox id="tbName" runat="server" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox id="tbKey" runat="server" /></td></tr>
</table>
<div><asp:Button id="tbOK" runat="server" Text="查询" /> <asp:Button id="btnReset" runat="server" Text="重置" CausesValidation="false" /><asp:Button id="btnOK" runat="server" Text="查询" Visible="false" /></div>
</form>
</body></html>
