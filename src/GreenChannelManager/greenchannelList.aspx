<%@ Page language="c#" Codebehind="greenchannelList.aspx.cs" AutoEventWireup="false" Inherits="Admin.GreenChannelManager.greenchannelList" %>
<%-- Page Admin.GreenChannelManager.greenchannelList: 绿色通道申请. --%>
<html><head><meta charset="utf-8"><title>绿色通道申请</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server" /><input type="hidden" id="Subject_Name" runat="server" />
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>绿色通道申请</b>&nbsp;&nbsp;
			<asp:HyperLink id="hpl_All" runat="server" NavigateUrl="greenchannelList.aspx">全部</asp:HyperLink>&nbsp;
			<asp:HyperLink id="hpl_None" runat="server" NavigateUrl="greenchannelList.aspx?status=0">未签收</asp:HyperLink>&nbsp;
			<asp:HyperLink id="hpl_Done" runat="server" NavigateUrl="greenchannelList.aspx?status=2">已处理</asp:HyperLink>&nbsp;
			<a href="greenchannelSearch.aspx">查询</a></td>
		<td align="right">
			<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True" />
			<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" />
			<asp:ImageButton id="imgbtn_createxcel" runat="server" AlternateText="导出Excel" ImageUrl="../skin/skin1/images/excel.gif" />
		</td>
	</tr>
</table>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="False" DataKeyField="WO_ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="col" HeaderText="序号" />
		<asp:BoundColumn DataField="WO_ISSEE" HeaderText="已阅" />
		<asp:BoundColumn DataField="PR_NAME" HeaderText="事项" />
		<asp:BoundColumn DataField="WO_PROJECTNAME" HeaderText="项目名称" />
		<asp:BoundColumn DataField="WO_APPLYPEOPLE" HeaderText="申请人" />
		<asp:BoundColumn DataField="WO_APPLYTIME" HeaderText="申请时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
		<asp:TemplateColumn HeaderText="状态"><ItemTemplate><asp:Label id="lblWO_STATUS" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "WO_STATUS") %>' /></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="操作"><ItemTemplate><asp:HyperLink id="hplCaoZuo" runat="server" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">暂无申请</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
