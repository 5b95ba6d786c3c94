<%@ Page language="c#" Codebehind="VindicateServiceInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.ServiceInfo.VindicateServiceInfo" %>
<%-- Page Admin.ServiceInfo.VindicateServiceInfo: 便民信息. --%>
<html><head><meta charset="utf-8"><title>便民信息</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>便民信息</b>&nbsp;&nbsp;<a href="AddServiceInfo.aspx">添加便民信息</a>&nbsp;&nbsp;<a href="QueryServiceInfo.aspx">查询</a>&nbsp;&nbsp;<a href="VindicateServiceInfo.aspx">全部</a></td>
		<td align="right">
			<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True" />
			<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" />
		</td>
	</tr>
</table>
<asp:DataGrid id="grdServiceInfo" runat="server" AutoGenerateColumns="False" DataKeyField="ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="InfoType" HeaderText="信息类别" />
		<asp:BoundColumn DataField="NAME" HeaderText="名称" />
		<asp:BoundColumn DataField="Address" HeaderText="地址" />
		<asp:BoundColumn DataField="Phone" HeaderText="电话" />
		<asp:BoundColumn DataField="Code" HeaderText="邮编" />
		<asp:BoundColumn DataField="WorkTime" HeaderText="工作时间" />
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改" title="修改" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无便民信息</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
