<%@ Page language="c#" Codebehind="GovMessageBrowseList.aspx.cs" AutoEventWireup="false" Inherits="Admin.GovMsg.GovMessageBrowseList" %>
<%-- Page Admin.GovMsg.GovMessageBrowseList: 政府信息公开目录统计. --%>
<html><head><meta charset="utf-8"><title>政府信息公开目录统计</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<div>政府信息公开目录统计：从 <bbtime:DatePicker id="dpBegin" runat="server" /> 到 <bbtime:DatePicker id="dpEnd" runat="server" />
	<asp:Button id="Button1" runat="server" Text="统计" /> <asp:LinkButton id="lbtnExcel" runat="server" Text="导出Excel" /></div>
<asp:DataGrid id="grdTitle" runat="server" AutoGenerateColumns="false" ShowFooter="true" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:BoundColumn DataField="name" HeaderText="部门" FooterText="合计" />
		<asp:TemplateColumn HeaderText="公告类"><ItemTemplate><asp:Label id="labgonggao" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="规划类"><ItemTemplate><asp:Label id="labguihua" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="公众服务类"><ItemTemplate><asp:Label id="labservice" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="政府文件"><ItemTemplate><asp:Label id="labgovfile" runat="server" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有数据。</asp:Label>
</form>
</body></html>
