<%@ Page language="c#" Codebehind="FeeStatList.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoStatic.FeeStatList" %>
<%-- Page Admin.InfoStatic.FeeStatList: 稿费统计. --%>
<html><head><meta charset="utf-8"><title>稿费统计</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="lblTitle" runat="server"/></h3>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:HyperLinkColumn HeaderText="作者" DataTextField="AuthorName" DataNavigateUrlField="AuthorName" DataNavigateUrlFormatString="FeeStatDetail.aspx?authorName={0}"/>
		<asp:BoundColumn DataField="InfoCount" HeaderText="发布信息数"/>
		<asp:BoundColumn DataField="FeeTotal" HeaderText="稿费合计" DataFormatString="{0:0.00}"/>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无记录</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
<p><a href="FeeStatQuery.aspx">重新统计</a></p>
</form>
</body></html>
