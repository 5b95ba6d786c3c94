<%@ Page language="c#" Codebehind="ConnworkSLByContext.aspx.cs" AutoEventWireup="false" Inherits="Admin.ConnworkSL.ConnworkSLByContext" %>
<%-- Page Admin.ConnworkSL.ConnworkSLByContext: 互动受理信息. --%>
<html><head><meta charset="utf-8"><title>互动受理信息</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="a" runat="server">
<input type="hidden" id="Hidden111" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<input type="hidden" id="hidMailSortCode" runat="server">
<h3><asp:Literal id="Literal1" runat="server" /></h3>
<div>
	<asp:ImageButton id="imgBtnSearch" runat="server" AlternateText="查询" ToolTip="查询" />
	<img id="imgSubjectDelete" runat="server" alt="" width="1" height="1">
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ToolTip="删除" />
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true" />
</div>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="CW_ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:BoundColumn DataField="CW_SUBJECT" HeaderText="主题" />
		<asp:BoundColumn DataField="CW_ISOVERTIME" HeaderText="超时" />
		<asp:BoundColumn DataField="CW_STATUS" HeaderText="状态" />
		<asp:BoundColumn DataField="CW_APPLYINGNAME" HeaderText="来信人" />
		<asp:BoundColumn DataField="CW_APPLYINGDEPT" HeaderText="受理部门" />
		<asp:BoundColumn DataField="CW_APPLYTIME" HeaderText="来信时间" DataFormatString="{0:yyyy-MM-dd}" />
		<asp:TemplateColumn HeaderText="编辑">
			<ItemTemplate><img id="EditButton" runat="server" alt="编辑"></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="操作" />
		<asp:TemplateColumn HeaderText="选择" Visible="false">
			<ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有信件。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
