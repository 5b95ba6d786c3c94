<%@ Page language="c#" Codebehind="Msg_List.cs" AutoEventWireup="false" Inherits="Admin.admin.MsgManage.Msg_List" %>
<%-- Page Admin.admin.MsgManage.Msg_List: 短信列表. --%>
<html><head><meta charset="utf-8"><title>短信列表</title><script src="../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<h3>短信列表</h3>
<div>
	状态 <asp:DropDownList id="ddlDept" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">未发送</asp:ListItem><asp:ListItem Value="1">已发送</asp:ListItem></asp:DropDownList>
	<asp:Button id="btnSearch" runat="server" Text="查询" />
	<asp:ImageButton id="butAdd" runat="server" AlternateText="新增" ToolTip="新增" />
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ToolTip="删除" />
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true" />
</div>
<asp:DataGrid id="dg_Msg" runat="server" AutoGenerateColumns="false" DataKeyField="Msg_ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="Msg_Phone" HeaderText="手机号码" />
		<asp:BoundColumn DataField="Msg_Content" HeaderText="短信内容" />
		<asp:BoundColumn DataField="Msg_Flag" HeaderText="状态" />
		<asp:BoundColumn DataField="Msg_SendTime" HeaderText="定时发送" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
		<asp:BoundColumn DataField="Msg_CreateTime" HeaderText="创建时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有短信。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
