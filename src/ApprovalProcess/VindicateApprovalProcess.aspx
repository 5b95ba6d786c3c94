<%@ Page language="c#" Codebehind="VindicateApprovalProcess.aspx.cs" AutoEventWireup="false" Inherits="Admin.ApprovalProcess.VindicateApprovalProcess" %>
<%-- Page Admin.ApprovalProcess.VindicateApprovalProcess: 审批进程. --%>
<html><head><meta charset="utf-8"><title>审批进程</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>审批进程</b>&nbsp;&nbsp;<a href="AddApprovalProcess.aspx">添加审批进程</a>&nbsp;&nbsp;<a href="QueryApprovalProcess.aspx">查询</a>&nbsp;&nbsp;<a href="VindicateApprovalProcess.aspx">全部</a></td>
		<td align="right">
			<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True" />
			<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" />
		</td>
	</tr>
</table>
<asp:DataGrid id="grdApprovalProcess" runat="server" AutoGenerateColumns="False" DataKeyField="ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="BidDate" HeaderText="申报日期" DataFormatString="{0:yyyy-MM-dd}" />
		<asp:BoundColumn DataField="CompanyName" HeaderText="单位名称" />
		<asp:BoundColumn DataField="Addressee" HeaderText="受理人" />
		<asp:BoundColumn DataField="Attn" HeaderText="经办人" />
		<asp:BoundColumn DataField="Telephone" HeaderText="联系电话" />
		<asp:BoundColumn DataField="Handling" HeaderText="办理情况" />
		<asp:TemplateColumn HeaderText="修改"><ItemTemplate><img id="EditButton" runat="server" alt="修改" title="修改" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无审批进程</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
