<%@ Page language="c#" Codebehind="CreateHtmlByID.aspx.cs" AutoEventWireup="false" Inherits="Admin.HtmlGenerate.CreateHtmlByID" %>
<%-- Page Admin.HtmlGenerate.CreateHtmlByID: 按编号生成静态页面. --%>
<html><head><meta charset="utf-8"><title>按编号生成静态页面</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>按文章编号生成静态页面</h3>
<table border="0" cellpadding="3">
<tr><td>开始编号</td><td><asp:TextBox id="txtStartID" runat="server"/></td></tr>
<tr><td>结束编号</td><td><asp:TextBox id="txtEndID" runat="server"/></td></tr>
</table>
<p><asp:Button id="Button2" runat="server" Text="生成"/></p>
<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="txtStartID" ErrorMessage="请输入开始编号" Display="Dynamic" Enabled="false"/>
<div style="display:none">
<bbtime:DatePicker id="DatePicker1" runat="server" Visible="false"/>
<bbsel:SelectButton id="SelectButton1" runat="server" Visible="false"/>
<asp:Button id="Button5" runat="server" Visible="false"/>
</div>
</form>
</body></html>
