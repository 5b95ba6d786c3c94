<%@ Page language="c#" Codebehind="SelectList.aspx.cs" AutoEventWireup="false" Inherits="Admin.Qzztc.SelectList" %>
<%-- Page Admin.Qzztc.SelectList: 区政直通车查询. --%>
<html><head><meta charset="utf-8"><title>区政直通车查询</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<input type="hidden" id="SHOW_TYPE" runat="server"/>
<p><asp:Label id="labcongfa" runat="server">信件查询</asp:Label></p>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>信箱</td><td><asp:DropDownList id="ddlSelect" runat="server">
		<asp:ListItem Value="1">区长信箱</asp:ListItem>
		<asp:ListItem Value="2">信访信箱</asp:ListItem>
		<asp:ListItem Value="3">监察信箱</asp:ListItem>
		<asp:ListItem Value="4">我要纠错</asp:ListItem>
		<asp:ListItem Value="5">我要推荐</asp:ListItem>
	</asp:DropDownList></td></tr>
	<tr><td>起始日期</td><td><bbtime:DatePicker id="DPdatebegin" runat="server"/></td></tr>
	<tr><td>结束日期</td><td><bbtime:DatePicker id="DPdateEnd" runat="server"/></td></tr>
	<tr><td id="TD1" runat="server" colspan="2"><asp:Button id="butcongfa" runat="server" Text="查询"/> <a href="QzztcList.aspx">返回列表</a></td></tr>
</table>
</form>
</body></html>
