<%@ Page language="c#" Codebehind="CreateHtmlByDate.aspx.cs" AutoEventWireup="false" Inherits="Admin.HtmlGenerate.CreateHtmlByDate" %>
<%-- Page Admin.HtmlGenerate.CreateHtmlByDate: 按日期生成静态页面. --%>
<html><head><meta charset="utf-8"><title>按日期生成静态页面</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>按日期生成静态页面</h3>
<table border="0" cellpadding="3">
<tr><td>开始日期</td><td><bbtime:DatePicker id="dbBeginDate" runat="server"/></td></tr>
<tr><td>结束日期</td><td><bbtime:DatePicker id="dbEndDate" runat="server"/></td></tr>
</table>
<p><asp:Button id="Button1" runat="server" Text="生成"/></p>
<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="dbBeginDate" ErrorMessage="请选择开始日期" Display="Dynamic" Enabled="false"/>
<div style="display:none">
<bbtime:DatePicker id="DatePicker1" runat="server" Visible="false"/>
<asp:TextBox id="txtStartID" runat="server" Visible="false"/><asp:TextBox id="txtEndID" runat="server" Visible="false"/>
</div>
</form>
</body></html>
