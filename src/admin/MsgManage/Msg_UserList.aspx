<%@ Page language="c#" Codebehind="Msg_UserList.cs" AutoEventWireup="false" Inherits="Admin.admin.MsgManage.Msg_UserList" %>
<%-- Page Admin.admin.MsgManage.Msg_UserList: 短信订阅用户. --%>
<html><head><meta charset="utf-8"><title>短信订阅用户</title><script src="../../js/common.js"></script>
<script>
function tickAll(box){
	var c = box.tagName == 'INPUT' ? box : box.getElementsByTagName('input')[0];
	var inputs = document.getElementsByTagName('input');
	for(var i = 0; i < inputs.length; i++) if(inputs[i].type == 'checkbox' && /IsSelected$/.test(inputs[i].id)) inputs[i].checked = c.checked;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<h3>短信订阅用户</h3>
<div>
	<asp:ImageButton id="butAdd" runat="server" AlternateText="发短信" ToolTip="发短信" OnClientClick="location.href='Msg_Add.aspx?Type=Add'; return false;" />
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ToolTip="删除" />
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" onclick="tickAll(this)" />
</div>
<asp:DataGrid id="dg_Msg" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="TableName" HeaderText="反馈类别" />
		<asp:BoundColumn DataField="TableID" HeaderText="编号" />
		<asp:BoundColumn DataField="UserName" HeaderText="用户" />
		<asp:BoundColumn DataField="Phone" HeaderText="手机号码" />
		<asp:BoundColumn DataField="CreateTime" HeaderText="订阅时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有订阅用户。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
