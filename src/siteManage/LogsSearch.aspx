<%@ Page language="c#" Codebehind="LogsSearch.aspx.cs" AutoEventWireup="false" Inherits="Admin.siteManage.LogsSearch" %>
<%-- Page Admin.siteManage.LogsSearch: 日志查询. --%>
<html><head><meta charset="utf-8"><title>日志查询</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server"/>
<table border="0" cellpadding="3">
	<tr><td>操作</td><td><asp:TextBox id="txtname" runat="server"/></td><td>描述</td><td><asp:TextBox id="txtmiaosu" runat="server"/></td>
		<td>结果</td><td><asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="0">全部</asp:ListItem><asp:ListItem Value="成功">成功</asp:ListItem><asp:ListItem Value="失败">失败</asp:ListItem></asp:DropDownList></td></tr>
	<tr><td>时间从</td><td><bbtime:DatePicker id="dpBegin" runat="server"/></td><td>到</td><td><bbtime:DatePicker id="dpEnd" runat="server"/></td>
		<td colspan="2"><asp:Button id="Button1" runat="server" Text="查询"/></td></tr>
</table>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:BoundColumn DataField="levnName" HeaderText="操作"/>
		<asp:BoundColumn DataField="description" HeaderText="描述"/>
		<asp:BoundColumn DataField="isSucceed" HeaderText="结果"/>
		<asp:BoundColumn DataField="updatetime" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}"/>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无日志</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
