<%@ Page language="c#" Codebehind="CategoryList.aspx.cs" AutoEventWireup="false" Inherits="Admin.MailManage.CategoryList" %>
<%-- Page Admin.MailManage.CategoryList: 分类列表. --%>
<html><head><meta charset="utf-8"><title>分类列表</title><script src="../js/common.js"></script>
<script>
function del(){ return confirm('确定删除选中的分类吗？'); }
function addCategory(){
	location.href = 'AddCategory.aspx?parentId=' + encodeURIComponent(document.getElementById('ParentId').value)
		+ '&ParentName=' + encodeURIComponent(document.getElementById('ParentName').value);
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="ParentId" runat="server">
<input type="hidden" id="ParentName" runat="server">
<div>
	<input type="button" value="新增分类" onclick="addCategory()">
	<asp:ImageButton id="SubjectSequence" runat="server" AlternateText="保存排序" ToolTip="保存排序" />
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ToolTip="删除" />
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true" />
</div>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="name" HeaderText="分类名称" />
		<asp:BoundColumn DataField="code" HeaderText="代号" />
		<asp:TemplateColumn HeaderText="排序">
			<ItemTemplate><asp:TextBox id="TXT_SEQUENCE" runat="server" Width="50" Text='<%# DataBinder.Eval(Container.DataItem, "sequence") %>' /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="编辑">
			<ItemTemplate><img id="EditButton" runat="server" alt="编辑"></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有子分类。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
