<%@ Page language="c#" Codebehind="InfoList.aspx.cs" AutoEventWireup="false" Inherits="Admin.VirescenceEaa.InfoList" %>
<%-- Page Admin.VirescenceEaa.InfoList: 绿化行政审批列表. --%>
<html><head><meta charset="utf-8"><title>绿化行政审批列表</title><script src="../js/common.js"></script></head>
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
		<asp:BoundColumn DataField="Title" HeaderText="标题"/>
		<asp:BoundColumn DataField="ProjName" HeaderText="项目名称"/>
		<asp:BoundColumn DataField="Unit" HeaderText="申请单位"/>
		<asp:BoundColumn DataField="FiatNumber" HeaderText="批文号"/>
		<asp:BoundColumn DataField="AcceptTime" HeaderText="受理时间" DataFormatString="{0:yyyy-MM-dd}"/>
		<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无信息</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
