<%@ Page language="c#" Codebehind="AddEnterpriseHy.aspx.cs" AutoEventWireup="false" Inherits="Admin.EnterpriseHy.AddEnterpriseHy" %>
<%-- Page Admin.EnterpriseHy.AddEnterpriseHy: 添加企业黄页. --%>
<html><head><meta charset="utf-8"><title>添加企业黄页</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>添加企业黄页</h3>
<input type="hidden" id="SHOW_TYPE" runat="server"/>
<asp:DropDownList id="Dropdownlist1" runat="server" Visible="False" />
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>行业类别</td><td><asp:DropDownList id="TxtEnterpriseType" runat="server"><asp:ListItem Value="工业">工业</asp:ListItem><asp:ListItem Value="建筑业">建筑业</asp:ListItem><asp:ListItem Value="商贸">商贸</asp:ListItem><asp:ListItem Value="餐饮">餐饮</asp:ListItem><asp:ListItem Value="宾馆">宾馆</asp:ListItem><asp:ListItem Value="交通运输">交通运输</asp:ListItem><asp:ListItem Value="金融保险">金融保险</asp:ListItem><asp:ListItem Value="房地产">房地产</asp:ListItem><asp:ListItem Value="信息技术">信息技术</asp:ListItem><asp:ListItem Value="服务业">服务业</asp:ListItem><asp:ListItem Value="其他">其他</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>企业名称 *</td><td><asp:TextBox id="TxtEnterpriseCompany" runat="server" Width="300" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TxtEnterpriseCompany" ErrorMessage="请输入企业名称" Display="Dynamic">请输入企业名称</asp:RequiredFieldValidator></td></tr>
<tr><td>主要产品</td><td><asp:TextBox id="TxtEnterpriseProducts" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr><td>地址</td><td><asp:TextBox id="TxtEnterpriseRoad" runat="server" Width="300" /></td></tr>
<tr><td>电话 *</td><td><asp:TextBox id="TxtEnterprisePhone" runat="server" />
	<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="TxtEnterprisePhone" ErrorMessage="请输入电话" Display="Dynamic">请输入电话</asp:RequiredFieldValidator></td></tr>
</table>
<p><asp:Button id="success" runat="server" Text="添加" /> <input type="button" value="返回" onclick="location.href='VindicateEnterpriseHy.aspx'"></p>
</form>
</body></html>
