<%@ Page language="c#" Codebehind="VindicateBusLine.aspx.cs" AutoEventWireup="false" Inherits="Admin.BusLine.VindicateBusLine" %>
<%-- Page Admin.BusLine.VindicateBusLine: 公交线路. --%>
<html><head><meta charset="utf-8"><title>公交线路</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>公交线路</b>&nbsp;&nbsp;<a href="AddBusLine.aspx">添加公交线路</a></td>
		<td align="right">
			<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True" />
			<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" />
		</td>
	</tr>
</table>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="False" DataKeyField="ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="Line" HeaderText="线路" />
		<asp:BoundColumn DataField="Company" HeaderText="企业名称" />
		<asp:BoundColumn DataField="StartPos" HeaderText="起点站" />
		<asp:BoundColumn DataField="EndPos" HeaderText="终点站" />
		<asp:BoundColumn DataField="OrdPrice" HeaderText="普通票价" />
		<asp:BoundColumn DataField="AirPrice" HeaderText="空调票价" />
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改" title="修改" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无公交线路</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
