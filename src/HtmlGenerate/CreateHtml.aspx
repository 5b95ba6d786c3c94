<%@ Page language="c#" Codebehind="CreateHtml.aspx.cs" AutoEventWireup="false" Inherits="Admin.HtmlGenerate.CreateHtml" %>
<%-- Page Admin.HtmlGenerate.CreateHtml: 全部生成. --%>
<html><head><meta charset="utf-8"><title>全部生成</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>全部生成</h3>
<p>不填日期则生成全部文章的页面；填日期则只生成该录入日期段内的文章。</p>
<table border="0" cellpadding="3">
<tr><td>开始日期</td><td><bbtime:DatePicker id="dbBeginDate" runat="server"/></td></tr>
<tr><td>结束日期</td><td><bbtime:DatePicker id="dbEndDate" runat="server"/></td></tr>
</table>
<p><asp:Button id="Button1" runat="server" Text="生成"/></p>
<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="dbBeginDate" ErrorMessage="请选择开始日期" Display="Dynamic" Enabled="false"/>
<div style="display:none">
<bbtime:DatePicker id="DatePicker1" runat="server" Visible="false"/><bbtime:DatePicker id="DatePicker2" runat="server" Visible="false"/><bbtime:DatePicker id="DatePicker3" runat="server" Visible="false"/>
<asp:TextBox id="txtStartID" runat="server" Visible="false"/><asp:TextBox id="txtEndID" runat="server" Visible="false"/>
<asp:TextBox id="Textbox2" runat="server" Visible="false"/><asp:TextBox id="TxtLine" runat="server" Visible="false"/>
<bbsel:SelectButton id="SelectButton1" runat="server" Visible="false"/><bbsel:SelectButton id="ParentSubjectButton" runat="server" Visible="false"/>
<asp:Button id="Button2" runat="server" Visible="false"/><asp:Button id="Button5" runat="server" Visible="false"/><asp:Button id="success" runat="server" Visible="false"/>
</div>
</form>
</body></html>
