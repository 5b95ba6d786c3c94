<%@ Page language="c#" Codebehind="DocumentList.aspx.cs" AutoEventWireup="false" Inherits="Admin.Document.DocumentList" %>
<%-- Page Admin.Document.DocumentList: 政府文件列表. --%>
<html><head><meta charset="utf-8"><title>政府文件列表</title><script src="../js/common.js"></script>
<script>
function search(){ location = 'DocumentList.aspx?Search=' + encodeURIComponent(document.getElementById('txtSearch').value); }
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>政府文件列表</h3>
<div>
	<asp:ImageButton id="butAdd" runat="server" AlternateText="添加文件"></asp:ImageButton>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True"></asp:CheckBox>
	<asp:ImageButton id="ImageButton2" runat="server" AlternateText="保存排序"></asp:ImageButton>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
	标题 <input type="text" id="txtSearch"> <input type="button" value="查询" onclick="search()">
</div>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="False" DataKeyField="IN_ID" CellPadding="4" BorderWidth="1">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="标题"><ItemTemplate><asp:HyperLink id="HyperLink1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "IN_TITLE") %>'></asp:HyperLink></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="TI_NAME" HeaderText="所属栏目"></asp:BoundColumn>
		<asp:BoundColumn DataField="IN_SOURCE" HeaderText="来源"></asp:BoundColumn>
		<asp:BoundColumn DataField="IN_SHOWTIME" HeaderText="发布日期"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="排序号"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="50px" Text='<%# DataBinder.Eval(Container.DataItem, "IN_SEQUENCE") %>'></asp:TextBox></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改"></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无文件</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
</form>
</body></html>
