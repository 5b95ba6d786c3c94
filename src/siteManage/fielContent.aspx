<%@ Page language="c#" Codebehind="fielContent.aspx.cs" AutoEventWireup="false" Inherits="Admin.siteManage.fielContent" %>
<%-- Page Admin.siteManage.fielContent: 文件内容. --%>
<html><head><meta charset="utf-8"><title>文件内容</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server"/>
<p>文件：<%= Server.HtmlEncode(_path) %> <a href="javascript:history.back()">返回</a></p>
<asp:TextBox id="TextBox1" runat="server" TextMode="MultiLine" Rows="20" Width="100%"/>
<p>文件中的链接和图片：</p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:HyperLinkColumn DataNavigateUrlField="links" DataTextField="links" HeaderText="地址" Target="_blank"/>
	</Columns>
</asp:DataGrid>
</form>
</body></html>
