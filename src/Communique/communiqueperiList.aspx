<%@ Page language="c#" Codebehind="communiqueperiList.aspx.cs" AutoEventWireup="false" Inherits="Admin.Communique.communiqueperiList" %>
<%-- Page Admin.Communique.communiqueperiList: 期刊列表. --%>
<html><head><meta charset="utf-8"><title>期刊列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>政府公报期刊列表</h3>
<div>
	<asp:ImageButton id="butAdd" runat="server" AlternateText="添加期刊"></asp:ImageButton>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True"></asp:CheckBox>
	<asp:ImageButton id="ImageButton2" runat="server" AlternateText="保存排序"></asp:ImageButton>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
</div>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="False" DataKeyField="IC_ID" CellPadding="4" BorderWidth="1">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="期刊（点击维护本期文章）"><ItemTemplate><asp:HyperLink id="labyear" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "IC_YEAR") + "年第" + DataBinder.Eval(Container.DataItem, "IC_PERIOD") + "期" %>'></asp:HyperLink></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="排序号"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="50px" Text='<%# DataBinder.Eval(Container.DataItem, "IC_SEQUENCE") %>'></asp:TextBox></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="IC_COUNT" HeaderText="总期数"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="期刊文件"><ItemTemplate><a href='DownLoad.aspx?isDownLoad=1&amp;id=<%# DataBinder.Eval(Container.DataItem, "IC_ID") %>'><%# DataBinder.Eval(Container.DataItem, "IC_FILENAME") %></a></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改"></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无期刊</asp:Label>
<qn:TPager id="TPager1" runat="server"></qn:TPager>
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
</form>
</body></html>
