<%@ Page language="c#" Codebehind="UserList.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.UserManager.UserList" %>
<%-- Page Admin.admin.UserManager.UserList: 个人用户列表. --%>
<html><head><meta charset="utf-8"><title>个人用户列表</title><script src="../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head runat="server" id="Head1"/>
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<div>
	<input type="button" value="新增用户" onclick="location.href='UserInfo.aspx?type=add'">
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ToolTip="删除" />
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true" />
</div>
<asp:DataGrid id="grdUser" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="name" HeaderText="用户名" />
		<asp:BoundColumn DataField="Email" HeaderText="电子邮件" />
		<asp:BoundColumn DataField="RegTime" HeaderText="注册时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
		<asp:TemplateColumn HeaderText="编辑">
			<ItemTemplate><img id="EditButton" runat="server" alt="编辑" src="../../skin/skin1/images/icon3.gif"></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有用户。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
