<%@ Page language="c#" Codebehind="UrlError.aspx.cs" AutoEventWireup="false" Inherits="Admin.siteManage.UrlError" %>
<%-- Page Admin.siteManage.UrlError: URL错误. --%>
<html><head><meta charset="utf-8"><title>URL错误</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="ul_id" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:BoundColumn HeaderText="序号"/>
		<asp:BoundColumn DataField="url" HeaderText="错误地址"/>
		<asp:BoundColumn DataField="errorInfo" HeaderText="错误"/>
		<asp:BoundColumn DataField="checktime" HeaderText="检查时间" DataFormatString="{0:yyyy-MM-dd HH:mm}"/>
		<asp:TemplateColumn HeaderText="所在页面"><ItemTemplate><asp:HyperLink id="hylinks" runat="server">查看</asp:HyperLink></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无信息</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
