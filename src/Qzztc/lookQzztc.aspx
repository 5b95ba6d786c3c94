<%@ Page language="c#" Codebehind="lookQzztc.aspx.cs" AutoEventWireup="false" Inherits="Admin.Qzztc.lookQzztc" %>
<%-- Page Admin.Qzztc.lookQzztc: 区政直通车信件. --%>
<html><head><meta charset="utf-8"><title>区政直通车信件</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<input type="hidden" id="SHOW_TYPE" runat="server"/>
<p><asp:Label id="labcongfa" runat="server"/></p>
<table border="1" cellpadding="3" cellspacing="0" width="100%">
	<tr><td>姓名</td><td><asp:TextBox id="txtname" runat="server"/></td></tr>
	<tr><td>单位</td><td><asp:TextBox id="txtdept" runat="server" Width="300"/></td></tr>
	<tr><td>收件地址</td><td><asp:TextBox id="txtaddress" runat="server" Width="300"/></td></tr>
	<tr><td>电话</td><td><asp:TextBox id="txttel" runat="server"/></td></tr>
	<tr><td>电子邮件</td><td><asp:TextBox id="txtemail" runat="server" Width="300"/></td></tr>
	<tr><td>主题</td><td><asp:TextBox id="txtsubject" runat="server" Width="400"/></td></tr>
	<tr><td>内容</td><td><asp:TextBox id="txtcontent" runat="server" TextMode="MultiLine" Rows="10" Width="500"/></td></tr>
	<tr><td>来信时间</td><td><asp:Label id="labDateTime" runat="server"/></td></tr>
	<tr><td id="TD1" runat="server" colspan="2"><asp:Button id="butcongfa" runat="server" Text="发送邮件" Visible="false"/> <a href="QzztcList.aspx">返回列表</a></td></tr>
</table>
</form>
</body></html>
