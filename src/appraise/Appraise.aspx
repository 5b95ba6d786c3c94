<%@ Page language="c#" Codebehind="Appraise.aspx.cs" AutoEventWireup="false" Inherits="Admin.appraise.Appraise" %>
<%-- Page Admin.appraise.Appraise: 评议结果. --%>
<html><head><meta charset="utf-8"><title>评议结果</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>评议结果</h3>
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<p>时间：<asp:Label id="labbegin" runat="server"/> 至 <asp:Label id="labend" runat="server"/> <a href="AppraiseSearch.aspx">重新选择时间</a></p>
<p>单位：<asp:DropDownList id="DropDownList1" runat="server" AutoPostBack="true"/></p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="ad_id" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:BoundColumn DataField="ad_name" HeaderText="单位"/>
		<asp:TemplateColumn HeaderText="满意"><ItemTemplate><asp:Label id="labmanyi" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="一般"><ItemTemplate><asp:Label id="labyiban" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="不满意"><ItemTemplate><asp:Label id="labbumanyi" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="意见"><ItemTemplate><img id="EditButton" runat="server" alt="查看意见"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无评议单位</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
