<%@ Page language="c#" Codebehind="MailboxList.aspx.cs" AutoEventWireup="false" Inherits="Admin.VindicateAffair.MailboxList" %>
<%-- Page Admin.VindicateAffair.MailboxList: 信箱列表. --%>
<html><head><meta charset="utf-8"><title>信箱列表</title><script src="../js/common.js"></script>
<script>
function del(){ return confirm('确定删除选中的信箱吗？'); }
function addMailbox(page){
	location.href = page + '?categoryId=' + encodeURIComponent(document.getElementById('CategoryId').value)
		+ '&categoryName=' + encodeURIComponent(document.getElementById('CategoryName').value);
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="CategoryId" runat="server">
<input type="hidden" id="CategoryName" runat="server">
<input type="hidden" id="hidQZFlag" runat="server">
<div>
	<input type="button" value="新增信箱" onclick="addMailbox('AddMailboxWithoutFrame.aspx')">
	<input type="button" value="快速新增" onclick="addMailbox('AddMailbox.aspx')">
	<asp:ImageButton id="SubjectSequence" runat="server" AlternateText="保存排序" ToolTip="保存排序" />
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ToolTip="删除" />
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true" />
	<asp:CheckBox id="ShowInvalidMailbox" runat="server" Text="显示无效信箱" AutoPostBack="true" />
</div>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="MailUser" HeaderText="信箱名称" />
		<asp:BoundColumn DataField="Dept" HeaderText="处理部门" />
		<asp:BoundColumn DataField="deal_time" HeaderText="处理时限" />
		<asp:TemplateColumn HeaderText="状态">
			<ItemTemplate><%# Convert.ToInt32(DataBinder.Eval(Container.DataItem, "IsValid")) == 1 ? "有效" : "无效" %></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="排序">
			<ItemTemplate><asp:TextBox id="TXT_SEQUENCE" runat="server" Width="50" Text='<%# DataBinder.Eval(Container.DataItem, "Sequence") %>' /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="编辑">
			<ItemTemplate><img id="EditButton" runat="server" alt="编辑"></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">该分类下没有信箱。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
