<%@ Page language="c#" Codebehind="communiqueList.aspx.cs" AutoEventWireup="false" Inherits="Admin.Communique.communiqueList" %>
<%-- Page Admin.Communique.communiqueList: 公报文章列表. --%>
<html><head><meta charset="utf-8"><title>公报文章列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>本期公报文章 <a href="communiqueperiList.aspx">返回期刊列表</a></h3>
<div>
	<asp:ImageButton id="butAdd" runat="server" AlternateText="添加文章"></asp:ImageButton>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True"></asp:CheckBox>
	<asp:ImageButton id="ImageButton2" runat="server" AlternateText="保存排序"></asp:ImageButton>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
</div>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="False" DataKeyField="IN_ID" CellPadding="4" BorderWidth="1">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="标题"><ItemTemplate><asp:HyperLink id="HyperLink1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "IN_TITLE") %>'></asp:HyperLink></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="IN_SHOWTIME" HeaderText="发布日期"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="排序号"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="50px" Text='<%# DataBinder.Eval(Container.DataItem, "IN_SEQUENCE") %>'></asp:TextBox></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改"></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">本期暂无文章</asp:Label>
<qn:TPager id="TPager1" runat="server"></qn:TPager>
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
</form>
</body></html>
