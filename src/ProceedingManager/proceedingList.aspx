<%@ Page language="c#" Codebehind="proceedingList.aspx.cs" AutoEventWireup="false" Inherits="Admin.ProceedingManager.proceedingList" %>
<%-- Page Admin.ProceedingManager.proceedingList: 办事事项. --%>
<html><head><meta charset="utf-8"><title>办事事项</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>办事事项</h3>
<p>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"></asp:CheckBox>
	<input type="button" value="添加" onclick="window.location='proceedingAdd.aspx'">
	<input type="button" value="查询" onclick="window.location='proceedingQuery.aspx'">
	<input type="button" value="打印" onclick="window.open('ProcPrint.aspx')">
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ImageUrl="../skin/skin1/images/delete.gif"></asp:ImageButton>
	<asp:ImageButton id="SortSEQUENCE" runat="server" AlternateText="保存排序" ImageUrl="../skin/skin1/images/sequence.gif"></asp:ImageButton>
</p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="PR_ID" Width="100%" CellPadding="3">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="col" HeaderText="序号"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="事项名称"><ItemTemplate><asp:Literal id="ltProcName" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "PR_NAME") %>'></asp:Literal></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="DT_NAME" HeaderText="所属部门"></asp:BoundColumn>
		<asp:BoundColumn DataField="SW_NAME" HeaderText="事项分类"></asp:BoundColumn>
		<asp:BoundColumn DataField="PR_TIMELIMIT" HeaderText="承诺时限"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="50px" Text='<%# DataBinder.Eval(Container.DataItem, "PR_SEQUENCE") %>'></asp:TextBox></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" src="../skin/skin1/images/edit.gif" alt="修改"></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="法律法规"><ItemTemplate><img id="btnflfg" runat="server" src="../skin/skin1/images/law.gif" alt="法律法规"></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无办事事项</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
</form>
</body></html>
