<%@ Page language="c#" Codebehind="InfoList.aspx.cs" AutoEventWireup="false" Inherits="Admin.VirescenceRjry.InfoList" %>
<%-- Page Admin.VirescenceRjry.InfoList: 绿化认建认养人员列表. --%>
<html><head><meta charset="utf-8"><title>绿化认建认养人员列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<input type="hidden" id="hidMailSortCode" runat="server"/>
<input type="hidden" id="Hidden1" runat="server"/>
<input type="hidden" id="hidWd_ID" runat="server"/>
<p><a href="AddInfo.aspx?Status=1">新增</a>
<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/>
<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"/><img id="imgSubjectDelete" runat="server" visible="false"/></p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="VE_ID" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="Name" HeaderText="姓名"/>
		<asp:BoundColumn DataField="Sex" HeaderText="性别"/>
		<asp:BoundColumn DataField="BronDate" HeaderText="出生日期" DataFormatString="{0:yyyy-MM-dd}"/>
		<asp:BoundColumn DataField="Tel" HeaderText="联系电话"/>
		<asp:BoundColumn DataField="Email" HeaderText="电子邮件"/>
		<asp:BoundColumn DataField="Address" HeaderText="所在街道"/>
		<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无信息</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
