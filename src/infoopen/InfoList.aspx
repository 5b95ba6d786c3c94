<%@ Page language="c#" Codebehind="InfoList.aspx.cs" AutoEventWireup="false" Inherits="Admin.infoopen.InfoList" %>
<%-- Page Admin.infoopen.InfoList: 公开信息列表. --%>
<html><head><meta charset="utf-8"><title>公开信息列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<p><a href="AddInfo.aspx?type=1&_ID=<%= Server.UrlEncode(SubjectID) %>&retPath=<%= Server.UrlEncode("InfoList.aspx?_ID=" + SubjectID) %>">添加下级</a>
 <asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/>
 <asp:ImageButton id="SubjectSequence" runat="server" AlternateText="排序"/>
 <asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"/></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="name" HeaderText="名称"/>
		<asp:BoundColumn DataField="code" HeaderText="代码"/>
		<asp:BoundColumn DataField="listcode" HeaderText="目录编码"/>
		<asp:BoundColumn DataField="type" HeaderText="类型"/>
		<asp:BoundColumn DataField="sequence" HeaderText="排序"/>
		<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无记录</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
