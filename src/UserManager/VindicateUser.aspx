<%@ Page language="c#" Codebehind="VindicateUser.aspx.cs" AutoEventWireup="false" Inherits="Admin.UserManager.VindicateUser" %>
<%-- Page Admin.UserManager.VindicateUser: 注册用户. --%>
<html><head><meta charset="utf-8"><title>注册用户</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<h3>注册用户</h3>
<table cellpadding="3">
<tr><td>用户名</td><td><asp:TextBox id="TxtUser" runat="server" /></td><td>真实姓名</td><td><asp:TextBox id="TxtName" runat="server" /></td>
	<td>登录帐号</td><td><asp:TextBox id="TxtId" runat="server" /></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox id="TxtEmail" runat="server" /></td><td>地址</td><td><asp:TextBox id="TxtAddress" runat="server" /></td>
	<td><asp:Label id="Label2" runat="server">注册日期</asp:Label></td><td><asp:TextBox id="TxtStart" runat="server" Width="90" />至<asp:TextBox id="TxtEnd" runat="server" Width="90" />(yyyy-mm-dd)</td></tr>
</table>
<div>
	<asp:Button id="ButtonQuery" runat="server" Text="查询" />
	<input type="button" value="新增用户" onclick="location.href='AddUser.aspx'">
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ToolTip="删除" />
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true" />
</div>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="US_ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="登录帐号">
			<ItemTemplate><asp:Label id="labid" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "US_UID") %>' /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="用户名">
			<ItemTemplate><asp:Label id="lblNickName" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "US_NICKNAME") %>' /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="US_NAME" HeaderText="真实姓名" />
		<asp:BoundColumn DataField="US_EMAIL" HeaderText="电子邮件" />
		<asp:BoundColumn DataField="US_ADDRESS" HeaderText="地址" />
		<asp:BoundColumn DataField="US_REGTIME" HeaderText="注册时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
		<asp:TemplateColumn HeaderText="编辑">
			<ItemTemplate><img id="EditButton" runat="server" alt="编辑"></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有找到用户。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
