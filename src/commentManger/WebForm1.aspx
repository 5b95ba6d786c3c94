<%@ Page language="c#" Codebehind="WebForm1.aspx.cs" AutoEventWireup="false" Inherits="Admin.commentManger.WebForm1" %>
<%-- Page Admin.commentManger.WebForm1: 日期控件测试. --%>
<html><head><meta charset="utf-8"><title>日期控件测试</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>日期控件测试</h3>
<p>日期：<bbtime:DatePicker id="DatePicker1" runat="server"/></p>
<p>日期时间：<bbtime:DateTimePicker id="DateTimePicker1" runat="server"/></p>
<p>日期时间：<bbtime:DateTimePicker id="DateTimePicker2" runat="server"/></p>
<p><asp:TextBox id="TextBox2" runat="server"/> <asp:TextBox id="aaaa" runat="server"/></p>
<asp:Button id="Button1" runat="server" Text="提交"/>
</form>
</body></html>
