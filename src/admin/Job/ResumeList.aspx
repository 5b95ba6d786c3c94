<%@ Page language="c#" Codebehind="ResumeList.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.Job.ResumeList" %>
<%-- Page Admin.admin.Job.ResumeList: 个人简历列表. --%>
<html><head><meta charset="utf-8"><title>个人简历列表</title><script src="../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head runat="server" id="Head1"/>
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<input type="hidden" id="audit_status" runat="server">
<iewc:TabStrip id="TabStrip1" runat="server" />
<div>
	<asp:ImageButton id="SubjectDelete" runat="server" Visible="false" AlternateText="删除" />
	<asp:CheckBox id="SelectAll" runat="server" Visible="false" Text="全选" />
</div>
<asp:DataGrid id="grdUserResume" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:BoundColumn DataField="RealName" HeaderText="姓名" />
		<asp:BoundColumn DataField="ApplyPosition" HeaderText="应聘职位" />
		<asp:BoundColumn DataField="Education" HeaderText="学历" />
		<asp:BoundColumn DataField="Telephone" HeaderText="电话" />
		<asp:BoundColumn DataField="CreateTime" HeaderText="提交时间" DataFormatString="{0:yyyy-MM-dd}" />
		<asp:TemplateColumn HeaderText="查看">
			<ItemTemplate><img id="EditButton" runat="server" alt="查看" src="../../skin/skin1/images/icon3.gif"></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有简历。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
