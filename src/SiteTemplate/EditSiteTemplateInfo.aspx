<%@ Page language="c#" Codebehind="EditSiteTemplateInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.SiteTemplate.EditSiteTemplateInfo" %>
<%-- Page Admin.SiteTemplate.EditSiteTemplateInfo: 修改站点模板. --%>
<html><head><meta charset="utf-8"><title>修改站点模板</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>修改站点模板</h3>
<table border="1" cellspacing="0" cellpadding="4">
	<tr><td>模板名称</td><td><asp:TextBox id="TxtNAME" runat="server" Width="300px"></asp:TextBox></td></tr>
	<tr><td>首页地址</td><td><asp:TextBox id="MainPageHtml" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>列表页地址</td><td><asp:TextBox id="ListPageHtml" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>正文页地址</td><td><asp:TextBox id="DetailPageHtml" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>添加时间</td><td><asp:TextBox id="TxtDateTime" runat="server"></asp:TextBox>（如 2024-01-31）
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TxtDateTime" ErrorMessage="请填写添加时间" Display="Dynamic"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="Regularexpressionvalidator4" runat="server" ControlToValidate="TxtDateTime" ValidationExpression="\d{4}-\d{1,2}-\d{1,2}" ErrorMessage="日期格式应为 yyyy-MM-dd" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>备注</td><td><asp:TextBox id="Memo" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td></tr>
</table>
<asp:Button id="success" runat="server" Text="保存"></asp:Button>
<input type="button" value="返回" onclick="location='SiteTemplateList.aspx'">
</form>
</body></html>
