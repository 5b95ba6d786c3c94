<%@ Page language="c#" Codebehind="FileManageList.aspx.cs" AutoEventWireup="false" Inherits="Admin.siteManage.FileManageList" %>
<%-- Page Admin.siteManage.FileManageList: 文件管理. --%>
<html><head><meta charset="utf-8"><title>文件管理</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server"/>
<p>当前目录：<asp:TextBox id="txtUrlpath" runat="server" ReadOnly="true" Width="60%"/> <a href="javascript:history.back()">返回上级</a></p>
<p>文件名：<asp:TextBox id="txtSearch" runat="server"/> <asp:Button id="Button1" runat="server" Text="查询"/></p>
<p><asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/>
<asp:Button id="SubjectSequence1" runat="server" Text="挂起所选"/> <asp:Button id="SubjectSequence" runat="server" Text="还原所选"/></p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="path" AllowSorting="true" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="Name" HeaderText="名称" SortExpression="Name"/>
		<asp:BoundColumn DataField="iss" HeaderText="类型" SortExpression="iss"/>
		<asp:BoundColumn DataField="Size" HeaderText="大小(字节)" SortExpression="Size"/>
		<asp:BoundColumn DataField="UpdateTime" HeaderText="修改时间" SortExpression="UpdateTime"/>
		<asp:BoundColumn HeaderText="内容"/>
		<asp:TemplateColumn HeaderText="操作"><ItemTemplate><asp:LinkButton id="LBGuaQi" runat="server"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无文件</asp:Label>
<bb:TPager id="TPager1" runat="server" Visible="false"/>
</form>
</body></html>
