<%@ Page language="c#" Codebehind="FeeStatDetail.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoStatic.FeeStatDetail" %>
<%-- Page Admin.InfoStatic.FeeStatDetail: 稿费明细. --%>
<html><head><meta charset="utf-8"><title>稿费明细</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="lblTitle" runat="server"/></h3>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:BoundColumn DataField="TITLE" HeaderText="标题"/>
		<asp:BoundColumn DataField="SubjectName" HeaderText="栏目"/>
		<asp:BoundColumn DataField="CREATETIME" HeaderText="创建日期" DataFormatString="{0:yyyy-MM-dd}"/>
		<asp:BoundColumn DataField="Fee" HeaderText="稿费" DataFormatString="{0:0.00}"/>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无记录</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
<p><input type="button" value="返回" onclick="history.back()"/></p>
</form>
</body></html>
