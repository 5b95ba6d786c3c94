<%@ Page language="c#" Codebehind="AddSiteInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.Site.AddSiteInfo" %>
<%-- Page Admin.Site.AddSiteInfo: 添加站点. --%>
<html><head><meta charset="utf-8"><title>添加站点</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>添加站点</h3>
<table border="1" cellspacing="0" cellpadding="4">
	<tr><td>站点模板</td><td><asp:DropDownList id="DropDownList" runat="server" AutoPostBack="True"></asp:DropDownList>（选择后带出各页面地址）</td></tr>
	<tr><td>首页地址</td><td><asp:TextBox id="MainPageHtml" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>列表页地址</td><td><asp:TextBox id="ListPageHtml" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>正文页地址</td><td><asp:TextBox id="DetailPageHtml" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>域名</td><td><asp:TextBox id="txtDomain" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>目录</td><td><asp:TextBox id="DirPath" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>根栏目ID</td><td><asp:TextBox id="ColumnRootId" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="ColumnRootId" ErrorMessage="请填写根栏目ID" Display="Dynamic"></asp:RequiredFieldValidator>
		<asp:RangeValidator id="SetCount1" runat="server" ControlToValidate="ColumnRootId" Type="Integer" MinimumValue="0" MaximumValue="2147483647" ErrorMessage="根栏目ID须为整数" Display="Dynamic"></asp:RangeValidator></td></tr>
	<tr><td>添加时间</td><td><asp:TextBox id="TxtDateTime" runat="server"></asp:TextBox>（如 2024-01-31）
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TxtDateTime" ErrorMessage="请填写添加时间" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>添加人</td><td><asp:TextBox id="AddUserName" runat="server"></asp:TextBox></td></tr>
	<tr><td>备注</td><td><asp:TextBox id="Memo" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox>
		<asp:TextBox id="TxtClassType" runat="server" Visible="False"></asp:TextBox></td></tr>
</table>
<asp:Button id="success" runat="server" Text="保存"></asp:Button>
<input type="button" value="返回" onclick="location='SiteList.aspx'">
</form>
</body></html>
