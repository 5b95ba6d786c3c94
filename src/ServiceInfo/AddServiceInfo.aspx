<%@ Page language="c#" Codebehind="AddServiceInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.ServiceInfo.AddServiceInfo" %>
<%-- Page Admin.ServiceInfo.AddServiceInfo: 添加便民信息. --%>
<html><head><meta charset="utf-8"><title>添加便民信息</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>添加便民信息</h3>
<asp:DropDownList id="Dropdownlist1" runat="server" Visible="False" /><asp:TextBox id="TxtClassType" runat="server" Visible="False" /><asp:TextBox id="TxtTraffic" runat="server" Visible="False" /><asp:TextBox id="TxtCure" runat="server" Visible="False" /><asp:TextBox id="TxtSpecify" runat="server" Visible="False" /><asp:Label id="lbCode" runat="server" Visible="False" />
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>信息类别</td><td><asp:DropDownList id="TxtInfoType" runat="server"><asp:ListItem Value="医院">医院</asp:ListItem><asp:ListItem Value="学校">学校</asp:ListItem><asp:ListItem Value="银行">银行</asp:ListItem><asp:ListItem Value="邮局">邮局</asp:ListItem><asp:ListItem Value="派出所">派出所</asp:ListItem><asp:ListItem Value="宾馆">宾馆</asp:ListItem><asp:ListItem Value="超市商场">超市商场</asp:ListItem><asp:ListItem Value="加油站">加油站</asp:ListItem><asp:ListItem Value="公共服务">公共服务</asp:ListItem><asp:ListItem Value="其他">其他</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>名称 *</td><td><asp:TextBox id="TxtNAME" runat="server" Width="300" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TxtNAME" ErrorMessage="请输入名称" Display="Dynamic">请输入名称</asp:RequiredFieldValidator></td></tr>
<tr><td>地址</td><td><asp:TextBox id="TxtAddress" runat="server" Width="300" /></td></tr>
<tr><td>电话</td><td><asp:TextBox id="TxtPhone" runat="server" /></td></tr>
<tr><td>邮编</td><td><asp:TextBox id="TxtCode" runat="server" /></td></tr>
<tr><td>工作时间</td><td><asp:TextBox id="TxtWorkTime" runat="server" Width="300" /></td></tr>
</table>
<p><asp:Button id="success" runat="server" Text="添加" /> <input type="button" value="返回" onclick="location.href='VindicateServiceInfo.aspx'"></p>
</form>
</body></html>
