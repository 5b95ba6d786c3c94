<%@ Page language="c#" Codebehind="InfoSearchResult.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoMrg.InfoSearchResult" %>
<%-- Page Admin.InfoMrg.InfoSearchResult: 查询结果. --%>
<html><head><meta charset="utf-8"><title>查询结果</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<h3>查询结果</h3>
<div id="divPublish" runat="server"><a href="InfoSearchCondition.aspx">重新查询</a></div>
<p><asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除所选"/>
 <asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="contentID" PageSize="10" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="标题"><ItemTemplate><asp:HyperLink id="HyperLink2" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="浏览"><ItemTemplate><asp:HyperLink id="Hyperlink1" runat="server" Target="_blank" Text="浏览"/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有符合条件的信息</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
