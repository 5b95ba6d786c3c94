<%@ Page language="c#" Codebehind="GroupSend.aspx.cs" AutoEventWireup="false" Inherits="Admin.SubscibeManage.GroupSend" %>
<%-- Page Admin.SubscibeManage.GroupSend: 信息群发. --%>
<html><head><meta charset="utf-8"><title>信息群发</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<h3>信息群发</h3>
<p><asp:Button id="SendEmail" runat="server" Text="邮件群发" /> <asp:Button id="SendMobile" runat="server" Text="短信群发" /></p>
<asp:DataGrid id="grdsubscibeLog" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="信息标题">
			<ItemTemplate><asp:Label id="ContentTitle" runat="server" /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="SendTo" HeaderText="发送到" />
		<asp:BoundColumn DataField="SendTime" HeaderText="发送时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
		<asp:TemplateColumn HeaderText="方式">
			<ItemTemplate><asp:Label id="SendType" runat="server" /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="结果">
			<ItemTemplate><asp:Label id="IsSend" runat="server" /></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有发送记录。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
