<%@ Page language="c#" Codebehind="QueryServiceInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.ServiceInfo.QueryServiceInfo" %>
<%-- Page Admin.ServiceInfo.QueryServiceInfo: 查询便民信息. --%>
<html><head><meta charset="utf-8"><title>查询便民信息</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>查询便民信息</h3>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>信息类别</td><td><asp:DropDownList id="TxtInfoType" runat="server"><asp:ListItem Value="全部">全部</asp:ListItem><asp:ListItem Value="医院">医院</asp:ListItem><asp:ListItem Value="学校">学校</asp:ListItem><asp:ListItem Value="银行">银行</asp:ListItem><asp:ListItem Value="邮局">邮局</asp:ListItem><asp:ListItem Value="派出所">派出所</asp:ListItem><asp:ListItem Value="宾馆">宾馆</asp:ListItem><asp:ListItem Value="超市商场">超市商场</asp:ListItem><asp:ListItem Value="加油站">加油站</asp:ListItem><asp:ListItem Value="公共服务">公共服务</asp:ListItem><asp:ListItem Value="其他">其他</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>名称</td><td><asp:TextBox id="TxtNAME" runat="server" Width="300" /></td></tr>
<tr><td>地址</td><td><asp:TextBox id="TxtAddress" runat="server" Width="300" /></td></tr>
</table>
<p><input type="submit" id="Query" runat="server" value="查询" /> <input type="button" value="返回" onclick="location.href='VindicateServiceInfo.aspx'"></p>
</form>
</body></html>
