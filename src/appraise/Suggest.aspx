<%@ Page language="c#" Codebehind="Suggest.aspx.cs" AutoEventWireup="false" Inherits="Admin.appraise.Suggest" %>
<%-- Page Admin.appraise.Suggest: 评议意见列表. --%>
<html><head><meta charset="utf-8"><title>评议意见列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>评议意见列表</h3>
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<asp:DropDownList id="DropDownList1" runat="server" Visible="false"/>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="AP_ID" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:BoundColumn DataField="RESULTNAME" HeaderText="评议结果"/>
		<asp:HyperLinkColumn DataTextField="AP_IDEA" DataNavigateUrlField="AP_ID" DataNavigateUrlFormatString="Content.aspx?ap_id={0}" HeaderText="意见"/>
		<asp:BoundColumn DataField="AP_TIME" HeaderText="评议时间" DataFormatString="{0:yyyy-MM-dd HH:mm}"/>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无评议意见</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
<p><a href="Appraise.aspx">返回</a></p>
</form>
</body></html>
