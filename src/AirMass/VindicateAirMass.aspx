<%@ Page language="c#" Codebehind="VindicateAirMass.aspx.cs" AutoEventWireup="false" Inherits="Admin.AirMass.VindicateAirMass" %>
<%-- Page Admin.AirMass.VindicateAirMass: 空气质量日报. --%>
<html><head><meta charset="utf-8"><title>空气质量日报</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>空气质量日报</b>&nbsp;&nbsp;<a href="AddAirMass.aspx">添加日报</a></td>
		<td align="right">
			<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True" />
			<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" />
		</td>
	</tr>
</table>
<asp:DataGrid id="grdAirMass" runat="server" AutoGenerateColumns="False" DataKeyField="AirMassID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="titleDate" HeaderText="日期" />
		<asp:BoundColumn DataField="API_grain" HeaderText="可吸入颗粒物API" />
		<asp:BoundColumn DataField="API_sulfurdioxide" HeaderText="二氧化硫API" />
		<asp:BoundColumn DataField="API_nitrogen" HeaderText="二氧化氮API" />
		<asp:BoundColumn DataField="infectant" HeaderText="首要污染物" />
		<asp:BoundColumn DataField="assess" HeaderText="空气质量状况" />
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改" title="修改" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无空气质量日报</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
