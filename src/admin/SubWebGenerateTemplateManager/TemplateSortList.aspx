<%@ Page language="c#" Codebehind="TemplateSortList.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.SubWebGenerateTemplateManager.TemplateSortList" %>
<%-- Page Admin.admin.SubWebGenerateTemplateManager.TemplateSortList: 模板分类列表. --%>
<html><head><meta charset="utf-8"><title>模板分类列表</title><script src="../../js/common.js"></script>
<script>
function addSort(){
	location='TemplateSortInfo.aspx?type=1&parentId='+encodeURIComponent(document.getElementById('ParentId').value)+'&ParentName='+encodeURIComponent(document.getElementById('ParentName').value);
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>模板分类列表</h3>
<div id="divPublish" runat="server">
	<input type="button" value="新增分类" onclick="addSort()">
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True"></asp:CheckBox>
	<asp:ImageButton id="SubjectSequence" runat="server" AlternateText="保存排序"></asp:ImageButton>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
</div>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="False" DataKeyField="TemplateSortId" CellPadding="4" BorderWidth="1">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="Name" HeaderText="分类名称"></asp:BoundColumn>
		<asp:BoundColumn DataField="Code" HeaderText="代号"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="排序号"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="50px" Text='<%# DataBinder.Eval(Container.DataItem, "SEQUENCE", "{0:0.##}") %>'></asp:TextBox></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="CreateUserName" HeaderText="创建人"></asp:BoundColumn>
		<asp:BoundColumn DataField="CreateTime" HeaderText="创建时间" DataFormatString="{0:yyyy-MM-dd}"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改"></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无下级分类</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
<input type="hidden" id="ParentId" runat="server">
<input type="hidden" id="ParentName" runat="server">
</form>
</body></html>
