<%@ Page language="c#" Codebehind="VindicateEnterpriseHy.aspx.cs" AutoEventWireup="false" Inherits="Admin.EnterpriseHy.VindicateEnterpriseHy" %>
<%-- Page Admin.EnterpriseHy.VindicateEnterpriseHy: 企业黄页. --%>
<html><head><meta charset="utf-8"><title>企业黄页</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>企业黄页</b>&nbsp;&nbsp;<a href="AddEnterpriseHy.aspx">添加企业</a></td>
		<td align="right">
			<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True" />
			<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" />
		</td>
	</tr>
</table>
<asp:DataGrid id="grdEnterpriseHy" runat="server" AutoGenerateColumns="False" DataKeyField="ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="EnterpriseType" HeaderText="行业类别" />
		<asp:BoundColumn DataField="EnterpriseCompany" HeaderText="企业名称" />
		<asp:BoundColumn DataField="EnterpriseProducts" HeaderText="主要产品" />
		<asp:BoundColumn DataField="EnterpriseRoad" HeaderText="地址" />
		<asp:BoundColumn DataField="EnterprisePhone" HeaderText="电话" />
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改" title="修改" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无企业信息</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
