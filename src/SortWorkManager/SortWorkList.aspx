<%@ Page language="c#" Codebehind="SortWorkList.aspx.cs" AutoEventWireup="false" Inherits="Admin.SortWorkManager.SortWorkList" %>
<%-- Page Admin.SortWorkManager.SortWorkList: 事项分类. --%>
<html><head><meta charset="utf-8"><title>事项分类</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>事项分类</h3>
<input type="hidden" id="Subject_ID" runat="server"><input type="hidden" id="Subject_Name" runat="server">
<p>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"></asp:CheckBox>
	<asp:ImageButton id="SortAdd" runat="server" AlternateText="添加" ImageUrl="../skin/skin1/images/add.gif" OnClientClick="window.location='SortWorkAdd.aspx';return false;"></asp:ImageButton>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
	<asp:ImageButton id="SortSEQUENCE" runat="server" AlternateText="保存排序" ImageUrl="../skin/skin1/images/sequence.gif"></asp:ImageButton>
</p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="SW_ID" Width="100%" CellPadding="3">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="col" HeaderText="序号"></asp:BoundColumn>
		<asp:BoundColumn DataField="SW_NAME" HeaderText="分类名称"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="50px" Text='<%# DataBinder.Eval(Container.DataItem, "SW_SEQUENCE") %>'></asp:TextBox></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" src="../skin/skin1/images/edit.gif" alt="修改"></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无事项分类</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
</form>
</body></html>
