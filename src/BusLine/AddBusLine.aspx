<%@ Page language="c#" Codebehind="AddBusLine.aspx.cs" AutoEventWireup="false" Inherits="Admin.BusLine.AddBusLine" %>
<%-- Page Admin.BusLine.AddBusLine: 添加公交线路. --%>
<html><head><meta charset="utf-8"><title>添加公交线路</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>添加公交线路</h3>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>企业名称 *</td><td><asp:TextBox id="TxtCompany" runat="server" Width="300" />
	<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="TxtCompany" ErrorMessage="请输入企业名称" Display="Dynamic">请输入企业名称</asp:RequiredFieldValidator></td></tr>
<tr><td>线路 *</td><td><asp:TextBox id="TxtLine" runat="server" />
	<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="TxtLine" ErrorMessage="请输入线路" Display="Dynamic">请输入线路</asp:RequiredFieldValidator></td></tr>
<tr><td>起点站</td><td><asp:TextBox id="TxtStartPos" runat="server" /> 首末班时间 <asp:TextBox id="TxtStartPosTime" runat="server" /></td></tr>
<tr><td>终点站</td><td><asp:TextBox id="TxtEndPos" runat="server" /> 首末班时间 <asp:TextBox id="TxtEndPosTime" runat="server" /></td></tr>
<tr><td>高峰间隔</td><td><asp:TextBox id="TxtBusySpan" runat="server" /></td></tr>
<tr><td>平峰间隔</td><td><asp:TextBox id="TxtFreeSpan" runat="server" /></td></tr>
<tr><td>线路长度</td><td><asp:TextBox id="TxtLineSpan" runat="server" /></td></tr>
<tr><td>车辆数</td><td><asp:TextBox id="TxtCarNum" runat="server" /></td></tr>
<tr><td>普通票价</td><td><asp:TextBox id="TxtOrdPrice" runat="server" /></td></tr>
<tr><td>空调票价</td><td><asp:TextBox id="TxtAirPrice" runat="server" /></td></tr>
<tr><td>线路走向</td><td><asp:TextBox id="TxtLineRoute" runat="server" TextMode="MultiLine" Rows="4" Columns="50" />
	<asp:CustomValidator id="CustomValidatorPurpose" runat="server" ControlToValidate="TxtLineRoute" ClientValidationFunction="checkRoute" ErrorMessage="线路走向不能超过500字" Display="Dynamic">线路走向不能超过500字</asp:CustomValidator></td></tr>
</table>
<script>function checkRoute(source, args){ args.IsValid = args.Value.length <= 500; }</script>
<p><asp:Button id="success" runat="server" Text="添加" /> <input type="button" value="返回" onclick="location.href='VindicateBusLine.aspx'"></p>
</form>
</body></html>
