<%@ Page language="c#" Codebehind="uRegisterList.aspx.cs" AutoEventWireup="false" Inherits="Admin.monitor.uRegisterList" %>
<%-- Page Admin.monitor.uRegisterList: 用户注册监控. --%>
<html><head><meta charset="utf-8"><title>用户注册监控</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server" /><input type="hidden" id="Subject_Name" runat="server" />
<table width="100%" border="0" cellpadding="2" cellspacing="0">
	<tr>
		<td><b>用户注册监控</b>&nbsp;<asp:DropDownList id="ddlApName" runat="server" Visible="False" /></td>
		<td align="right"><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="TimeQuery.aspx?type=uRegister">按时间查询</asp:HyperLink>&nbsp;
			<asp:LinkButton id="lbtnExcel" runat="server">导出Excel</asp:LinkButton></td>
	</tr>
</table>
<asp:DataGrid id="grduRegister" runat="server" AutoGenerateColumns="False" DataKeyField="ID" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" />
	<Columns>
		<asp:BoundColumn DataField="LOGINNAME" HeaderText="登录名" />
		<asp:BoundColumn DataField="USERNAME" HeaderText="姓名" />
		<asp:TemplateColumn HeaderText="用户类别"><ItemTemplate><%# CheckUK_Name(DataBinder.Eval(Container.DataItem, "UK_ID").ToString()) %></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="REGISTERIP" HeaderText="IP地址" />
		<asp:BoundColumn DataField="TIME" HeaderText="注册时间" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">没有注册记录</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
