<%@ Page language="c#" Codebehind="InfoSearchCondition.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoMrg.InfoSearchCondition" %>
<%-- Page Admin.InfoMrg.InfoSearchCondition: 信息查询. --%>
<html><head><meta charset="utf-8"><title>信息查询</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>信息查询</h3>
<table border="0" cellpadding="3">
<tr><td>开始时间</td><td><asp:TextBox id="tbStartTIME" runat="server"/>（yyyy-MM-dd）</td></tr>
<tr><td>结束时间</td><td><asp:TextBox id="tbEndTIME" runat="server"/>（yyyy-MM-dd）</td></tr>
<tr><td>栏目</td><td><bbsel:SelectButton id="sbMailCategory" runat="server" DialogUrl="../SubjectMap.aspx"/></td></tr>
<tr><td>关键字</td><td><asp:TextBox id="tbKey" runat="server"/>
 <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="tbKey" ErrorMessage="请输入关键字" Display="Dynamic" Enabled="false"/></td></tr>
</table>
<p><asp:Button id="tbOK" runat="server" Text="查询"/> <asp:Button id="btnReset" runat="server" Text="重置" CausesValidation="false"/></p>
</form>
</body></html>
