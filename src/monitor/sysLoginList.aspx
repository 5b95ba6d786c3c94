<%@ Page language="c#" Codebehind="sysLoginList.aspx.cs" AutoEventWireup="false" Inherits="Admin.monitor.sysLoginList" %>
<%-- Page Admin.monitor.sysLoginList: 后台用户登录监控. --%>
<html><head><meta charset="utf-8"><title>后台用户登录监控</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server" /><input type="hidden" id="Subject_Name" runat="server" />
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>后台用户登录监控</b>&nbsp;<asp:DropDownList id="ddlApName" runat="server" Visible="False" /></td>
		<td align="right"><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="TimeQuery.aspx?type=sysLogin">按时间查询</asp:HyperLink>&nbsp;
			<asp:LinkButton id="lbtnExcel" runat="server">导出Excel</asp:LinkButton></td>
	</tr>
</table>
<asp:DataGrid id="grdSysLogin" runat="server" AutoGenerateColumns="False" DataKeyField="ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:BoundColumn DataField="LOGINNAME" HeaderText="登录名" />
		<asp:BoundColumn DataField="USERNAME" HeaderText="姓名" />
		<asp:BoundColumn DataField="DEPTNAME" HeaderText="部门" />
		<asp:BoundColumn DataField="LOGINIP" HeaderText="IP地址" />
		<asp:BoundColumn DataField="LOGINTIME" HeaderText="登录时间" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">没有登录记录</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
