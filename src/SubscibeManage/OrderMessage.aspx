<%@ Page language="c#" Codebehind="OrderMessage.aspx.cs" AutoEventWireup="false" Inherits="Admin.SubscibeManage.OrderMessage" %>
<%-- Page Admin.SubscibeManage.OrderMessage: 订阅用户. --%>
<html><head><meta charset="utf-8"><title>订阅用户</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<h3>订阅用户</h3>
<p><a href="QuerySubscibe.aspx">查询</a></p>
<asp:DataGrid id="grdUser" runat="server" AutoGenerateColumns="false" DataKeyField="US_ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:BoundColumn DataField="US_NICKNAME" HeaderText="用户名" />
		<asp:BoundColumn DataField="US_NAME" HeaderText="真实姓名" />
		<asp:BoundColumn DataField="US_EMAIL" HeaderText="电子邮件" />
		<asp:BoundColumn DataField="US_CELLPHONENUMBER" HeaderText="手机" />
		<asp:BoundColumn DataField="US_REGTIME" HeaderText="注册时间" DataFormatString="{0:yyyy-MM-dd}" />
		<asp:TemplateColumn HeaderText="订阅">
			<ItemTemplate><asp:HyperLink id="hplk" runat="server" /></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有订阅用户。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
