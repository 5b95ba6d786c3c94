<%@ Page language="c#" Codebehind="PrintPage.aspx.cs" AutoEventWireup="false" Inherits="Admin.GreenChannelManager.PrintPage" %>
<%-- Page Admin.GreenChannelManager.PrintPage: 绿色通道申请回执. --%>
<html><head><meta charset="utf-8"><title>绿色通道申请回执</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3 style="text-align:center">绿色通道申请回执</h3>
<table border="1" cellpadding="4" cellspacing="0" width="640" align="center">
	<tr><td width="120">申请编号</td><td><asp:Label id="lbl_orderID" runat="server" /></td></tr>
	<tr><td>申请时间</td><td><asp:Label id="lbl_WO_APPLYTIME" runat="server" /></td></tr>
	<tr><td>申请项目</td><td><asp:Label id="lbl_PROJECTNAME" runat="server" /></td></tr>
	<tr><td>申请人</td><td><asp:Label id="lbl_WO_APPLYPEOPLE" runat="server" /></td></tr>
	<tr><td>联系人</td><td><asp:Label id="lbl_WO_CONTACTPEOPLE" runat="server" /></td></tr>
	<tr><td>地址</td><td><asp:Label id="lbl_WO_ADDRESS" runat="server" /></td></tr>
	<tr><td>邮编</td><td><asp:Label id="lbl_WO_POSTCODE" runat="server" /></td></tr>
	<tr><td>电话</td><td><asp:Label id="lbl_WO_TEL" runat="server" /></td></tr>
	<tr><td>身份证号</td><td><asp:Label id="lbl_WO_IDCARD" runat="server" /></td></tr>
	<tr><td>申请内容</td><td><asp:Label id="lbl_WO_APPERTAIN" runat="server" /></td></tr>
	<tr><td>附件</td><td><asp:Label id="datelist" runat="server" Visible="False">无附件</asp:Label>
		<asp:Repeater id="rpList" runat="server"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "col") %>. <%# DataBinder.Eval(Container.DataItem, "WA_FILENAME") %><br /></ItemTemplate></asp:Repeater></td></tr>
	<tr><td colspan="2" align="right">申请人签字：<asp:Label id="lbl_name" runat="server" /></td></tr>
</table>
<p style="text-align:center"><input type="button" value="打印" onclick="window.print()" /></p>
</form>
</body></html>
