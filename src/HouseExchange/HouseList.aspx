<%@ Page language="c#" Codebehind="HouseList.aspx.cs" AutoEventWireup="false" Inherits="Admin.HouseExchange.HouseList" %>
<%-- Page Admin.HouseExchange.HouseList: 房屋交易信息. --%>
<html><head><meta charset="utf-8"><title>房屋交易信息</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>房屋交易信息</b>&nbsp;&nbsp;<a href="addHouseInfo.aspx">添加房屋交易信息</a></td>
		<td align="right">
			<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True" />
			<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" />
		</td>
	</tr>
</table>
<asp:DataGrid id="grdHouseExchange" runat="server" AutoGenerateColumns="False" DataKeyField="ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="StatTime" HeaderText="统计日期" />
		<asp:BoundColumn DataField="NAME" HeaderText="名称" />
		<asp:BoundColumn DataField="bussinessType" HeaderText="业务类型" />
		<asp:BoundColumn DataField="SetCount" HeaderText="套数" />
		<asp:BoundColumn DataField="Area" HeaderText="面积（平方米）" />
		<asp:BoundColumn DataField="Money" HeaderText="金额" />
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改" title="修改" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无房屋交易信息</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
