<%@ Page language="c#" Codebehind="CheckList.aspx.cs" AutoEventWireup="false" Inherits="Admin.CheckMrg.CheckList" %>
<%-- Page Admin.CheckMrg.CheckList: 信息审核. --%>
<html><head><meta charset="utf-8"><title>信息审核</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<input type="hidden" id="SHOW_TYPE" runat="server"/>
<input type="hidden" id="PublishDeptID" runat="server"/>
<input type="hidden" id="PublishStatus" runat="server"/>
<input type="hidden" id="UserID" runat="server"/>
<p><%= Title %></p>
<iewc:TabStrip id="TabStrip1" runat="server"/>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="contentID" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:BoundColumn DataField="TITLE" HeaderText="标题"/>
		<asp:BoundColumn DataField="PublishDeptName" HeaderText="发布部门"/>
		<asp:BoundColumn DataField="INSERTTIME" HeaderText="录入时间" DataFormatString="{0:yyyy-MM-dd}"/>
		<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无信息</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
