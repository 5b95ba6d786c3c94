<%@ Page language="c#" Codebehind="AddSiteTemplateInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.SiteTemplate.AddSiteTemplateInfo" %>
<%-- Page Admin.SiteTemplate.AddSiteTemplateInfo: 添加站点模板. --%>
<html><head><meta charset="utf-8"><title>添加站点模板</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>添加站点模板</h3>
<table border="1" cellspacing="0" cellpadding="4">
	<tr><td>模板名称</td><td><asp:TextBox id="TxtNAME" runat="server" Width="300px"></asp:TextBox>
		<%-- RequiredFieldValidator1 / Requiredfieldvalidator1: the code declares both, and Mono finds fields by id ignoring case, so either id is ambiguous here --%>
		<asp:RequiredFieldValidator id="vldTxtNAME" runat="server" ControlToValidate="TxtNAME" ErrorMessage="请填写模板名称" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>首页地址</td><td><asp:TextBox id="MainPageHtml" runat="server" Width="400px"></asp:TextBox>
		<asp:RequiredFieldValidator id="vldMainPageHtml" runat="server" ControlToValidate="MainPageHtml" ErrorMessage="请填写首页地址" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>列表页地址</td><td><asp:TextBox id="ListPageHtml" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>正文页地址</td><td><asp:TextBox id="DetailPageHtml" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>添加时间</td><td><asp:TextBox id="TxtDateTime" runat="server"></asp:TextBox>（如 2024-01-31）
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TxtDateTime" ErrorMessage="请填写添加时间" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>备注</td><td><asp:TextBox id="Memo" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td></tr>
</table>
<div style="display:none">
	<asp:DropDownList id="Dropdownlist1" runat="server" Visible="False"></asp:DropDownList>
	<asp:TextBox id="TxtClassType" runat="server" Visible="False"></asp:TextBox>
	<asp:TextBox id="TxtTraffic" runat="server" Visible="False"></asp:TextBox>
	<asp:TextBox id="TxtCure" runat="server" Visible="False"></asp:TextBox>
	<asp:TextBox id="TxtSpecify" runat="server" Visible="False"></asp:TextBox>
	<asp:RangeValidator id="SetCount1" runat="server" ControlToValidate="TxtClassType" Type="Integer" MinimumValue="0" MaximumValue="100" Visible="False"></asp:RangeValidator>
</div>
<asp:Button id="success" runat="server" Text="保存"></asp:Button>
<input type="button" value="返回" onclick="location='SiteTemplateList.aspx'">
</form>
</body></html>
