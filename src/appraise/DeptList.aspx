<%@ Page language="c#" Codebehind="DeptList.aspx.cs" AutoEventWireup="false" Inherits="Admin.appraise.DeptList" %>
<%-- Page Admin.appraise.DeptList: 评议单位列表. --%>
<html><head><meta charset="utf-8"><title>评议单位列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>评议单位列表</h3>
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<div>
	<asp:ImageButton id="butAdd" runat="server" AlternateText="新增单位"/>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"/>
	<asp:ImageButton id="ImageButton2" runat="server" AlternateText="保存排序"/>
</div>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="ad_id" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="ad_name" HeaderText="单位名称"/>
		<asp:TemplateColumn HeaderText="排序号"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="40px" Text='<%# DataBinder.Eval(Container.DataItem, "ad_sequence") %>'/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无评议单位</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
