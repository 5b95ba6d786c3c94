<%@ Page language="c#" Codebehind="InfoList.aspx.cs" AutoEventWireup="false" Inherits="Admin.ConnworkSL_TELLAREX.InfoList" %>
<%-- Page Admin.ConnworkSL_TELLAREX.InfoList: 互动采集信息. --%>
<html><head><meta charset="utf-8"><title>互动采集信息</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<input type="hidden" id="hidMailSortCode" runat="server">
<input type="hidden" id="Hidden1" runat="server">
<input type="hidden" id="hidWd_ID" runat="server">
<h3>互动采集信息</h3>
<div>
	<a href="AddInfo.aspx?Status=1">新增</a>
	<img id="imgSubjectDelete" runat="server" alt="" width="1" height="1">
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ToolTip="删除" />
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true" />
</div>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="lhco_ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="lhco_Title" HeaderText="标题" />
		<asp:BoundColumn DataField="lhco_Name" HeaderText="姓名" />
		<asp:BoundColumn DataField="lhco_Tel" HeaderText="电话" />
		<asp:BoundColumn DataField="lhco_Email" HeaderText="电子邮件" />
		<asp:BoundColumn DataField="lhco_CreateTime" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd}" />
		<asp:TemplateColumn HeaderText="编辑">
			<ItemTemplate><img id="EditButton" runat="server" alt="编辑"></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有信息。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
