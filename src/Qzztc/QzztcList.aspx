<%@ Page language="c#" Codebehind="QzztcList.aspx.cs" AutoEventWireup="false" Inherits="Admin.Qzztc.QzztcList" %>
<%-- Page Admin.Qzztc.QzztcList: 区政直通车. --%>
<html><head><meta charset="utf-8"><title>区政直通车</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<p><asp:Label id="labname" runat="server">全部信件</asp:Label> <a href="SelectList.aspx">查询</a>
<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/>
<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"/></p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="qt_id" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="qt_subject" HeaderText="主题"/>
		<asp:BoundColumn DataField="qt_name" HeaderText="姓名"/>
		<asp:BoundColumn DataField="qt_email" HeaderText="电子邮件"/>
		<asp:BoundColumn DataField="qt_createtime" HeaderText="来信时间" DataFormatString="{0:yyyy-MM-dd HH:mm}"/>
		<asp:TemplateColumn HeaderText="邮件状态"><ItemTemplate><asp:Label id="labstaues" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="查看"><ItemTemplate><img id="EditButton" runat="server" alt="查看"/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="重发"><ItemTemplate><asp:Label id="congfa" runat="server">邮件重发</asp:Label></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无信息</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
