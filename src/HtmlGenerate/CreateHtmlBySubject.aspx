<%@ Page language="c#" Codebehind="CreateHtmlBySubject.aspx.cs" AutoEventWireup="false" Inherits="Admin.HtmlGenerate.CreateHtmlBySubject" %>
<%-- Page Admin.HtmlGenerate.CreateHtmlBySubject: 按栏目生成静态页面. --%>
<html><head><meta charset="utf-8"><title>按栏目生成静态页面</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>按栏目生成静态页面</h3>
<table border="0" cellpadding="3">
<tr><td>栏目</td><td><bbsel:SelectButton id="SelectButton1" runat="server" DialogUrl="../SubjectMap.aspx" Readonly="true"/></td></tr>
</table>
<p><asp:Button id="Button5" runat="server" Text="生成"/></p>
<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="txtStartID" ErrorMessage="请输入编号" Display="Dynamic" Enabled="false"/>
<div style="display:none">
<bbtime:DatePicker id="DatePicker1" runat="server" Visible="false"/><bbtime:DatePicker id="dbBeginDate" runat="server" Visible="false"/><bbtime:DatePicker id="dbEndDate" runat="server" Visible="false"/>
<asp:TextBox id="txtStartID" runat="server" Visible="false"/><asp:TextBox id="txtEndID" runat="server" Visible="false"/>
<asp:Button id="Button1" runat="server" Visible="false"/>
</div>
</form>
</body></html>
