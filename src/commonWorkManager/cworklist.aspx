<%@ Page language="c#" Codebehind="cworklist.aspx.cs" AutoEventWireup="false" Inherits="Admin.commonWorkManager.CworkList" %>
<%-- Page Admin.commonWorkManager.CworkList: 常用办事. --%>
<html><head><meta charset="utf-8"><title>常用办事</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>常用办事</h3>
<input type="hidden" id="Subject_ID" runat="server"><input type="hidden" id="Subject_Name" runat="server">
<p>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"></asp:CheckBox>
	<input type="button" value="添加" onclick="window.location='cworkadd.aspx'">
	<input type="button" value="查询" onclick="window.location='CworkQuery.aspx'">
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
	<asp:ImageButton id="SortSEQUENCE" runat="server" AlternateText="保存排序" ImageUrl="../skin/skin1/images/sequence.gif"></asp:ImageButton>
</p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="CW_ID" Width="100%" CellPadding="3">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="col" HeaderText="序号"></asp:BoundColumn>
		<asp:BoundColumn DataField="UK_ID" HeaderText="服务对象"></asp:BoundColumn>
		<asp:BoundColumn DataField="CW_NAME" HeaderText="办事名称"></asp:BoundColumn>
		<asp:BoundColumn DataField="CW_FLAG" HeaderText="状态"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="50px" Text='<%# DataBinder.Eval(Container.DataItem, "CW_SEQUENCE") %>'></asp:TextBox></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" src="../skin/skin1/images/edit.gif" alt="修改"></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无常用办事</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
</form>
</body></html>
