<%@ Page language="c#" Codebehind="SkimList.aspx.cs" AutoEventWireup="false" Inherits="Admin.GovMsg.SkimList" %>
<%-- Page Admin.GovMsg.SkimList: 政府信息公开浏览数. --%>
<html><head><meta charset="utf-8"><title>政府信息公开浏览数</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<div>政府信息公开浏览数 <%= Request["stime"] == null ? "" : "(" + Server.HtmlEncode(Request["stime"]) + " 至 " + Server.HtmlEncode(Request["etime"] ?? "") + ")" %>
	<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="SkimSearch.aspx?type=skim">重新查询</asp:HyperLink>
	<asp:LinkButton id="lbtnExcel" runat="server" Text="导出Excel" />
	<asp:DropDownList id="ddlApName" runat="server" Visible="false" /></div>
<asp:DataGrid id="grdTitle" runat="server" AutoGenerateColumns="false" ShowFooter="true" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="序号"><ItemTemplate><%# count++ %></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="TI_NAME" HeaderText="目录" FooterText="合计" />
		<asp:TemplateColumn HeaderText="浏览数"><ItemTemplate><asp:Label id="labCount" runat="server" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有数据。</asp:Label>
</form>
</body></html>
