<%@ Page language="c#" Codebehind="view_ref_of_url.aspx.cs" AutoEventWireup="false" Inherits="Admin.siteManage.view_ref_of_url" %>
<%-- Page Admin.siteManage.view_ref_of_url: 引用页面. --%>
<html><head><meta charset="utf-8"><title>引用页面</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<p>引用 <%= Server.HtmlEncode(_url) %> 的页面 <a href="UrlError.aspx">返回</a></p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="um_id" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:BoundColumn HeaderText="序号"/>
		<asp:BoundColumn HeaderText="页面地址"/>
		<asp:BoundColumn DataField="state" HeaderText="状态"/>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无信息</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
