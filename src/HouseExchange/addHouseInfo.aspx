<%@ Page language="c#" Codebehind="addHouseInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.HouseExchange.addHouseInfo" %>
<%-- Page Admin.HouseExchange.addHouseInfo: 添加房屋交易信息. --%>
<html><head><meta charset="utf-8"><title>添加房屋交易信息</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>添加房屋交易信息</h3>
<asp:DropDownList id="Dropdownlist1" runat="server" Visible="False" /><asp:TextBox id="TxtClassType" runat="server" Visible="False" /><asp:TextBox id="TxtTraffic" runat="server" Visible="False" /><asp:TextBox id="TxtCure" runat="server" Visible="False" /><asp:TextBox id="TxtSpecify" runat="server" Visible="False" /><asp:Label id="lbCode" runat="server" Visible="False" />
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>名称 *</td><td><asp:TextBox id="TxtNAME" runat="server" Width="300" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TxtNAME" ErrorMessage="请输入名称" Display="Dynamic">请输入名称</asp:RequiredFieldValidator></td></tr>
<tr><td>业务类型</td><td><asp:TextBox id="bussinessType" runat="server" /></td></tr>
<tr><td>套数 *</td><td><asp:TextBox id="SetCount" runat="server" />
	<asp:RequiredFieldValidator id="Requiredfieldvalidator44" runat="server" ControlToValidate="SetCount" ErrorMessage="请输入套数" Display="Dynamic">请输入套数</asp:RequiredFieldValidator>
	<asp:RegularExpressionValidator id="Regularexpressionvalidator4" runat="server" ControlToValidate="SetCount" ValidationExpression="\d+" ErrorMessage="套数须为整数" Display="Dynamic">套数须为整数</asp:RegularExpressionValidator>
	<asp:RangeValidator id="SetCount1" runat="server" ControlToValidate="SetCount" Type="Integer" MinimumValue="0" MaximumValue="999999999" ErrorMessage="套数超出范围" Display="Dynamic">套数超出范围</asp:RangeValidator></td></tr>
<tr><td>面积（平方米） *</td><td><asp:TextBox id="Area" runat="server" />
	<asp:RequiredFieldValidator id="Requiredfieldvalidator35" runat="server" ControlToValidate="Area" ErrorMessage="请输入面积" Display="Dynamic">请输入面积</asp:RequiredFieldValidator>
	<asp:RegularExpressionValidator id="Regularexpressionvalidator2" runat="server" ControlToValidate="Area" ValidationExpression="\d+(\.\d+)?" ErrorMessage="面积须为数字" Display="Dynamic">面积须为数字</asp:RegularExpressionValidator></td></tr>
<tr><td>金额 *</td><td><asp:TextBox id="Money" runat="server" />
	<asp:RequiredFieldValidator id="Requiredfieldvalidator41" runat="server" ControlToValidate="Money" ErrorMessage="请输入金额" Display="Dynamic">请输入金额</asp:RequiredFieldValidator>
	<asp:RegularExpressionValidator id="Regularexpressionvalidator3" runat="server" ControlToValidate="Money" ValidationExpression="\d+(\.\d+)?" ErrorMessage="金额须为数字" Display="Dynamic">金额须为数字</asp:RegularExpressionValidator></td></tr>
<tr><td>统计月份 *</td><td><asp:TextBox id="TxtDateTime" runat="server" /> (格式：2026-12)
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TxtDateTime" ErrorMessage="请输入统计月份" Display="Dynamic">请输入统计月份</asp:RequiredFieldValidator>
	<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="TxtDateTime" ValidationExpression="\d{4}-\d{1,2}" ErrorMessage="统计月份格式为 年-月" Display="Dynamic">统计月份格式为 年-月</asp:RegularExpressionValidator></td></tr>
<tr><td>录入时间</td><td><asp:TextBox id="TxtDateTime1" runat="server" ReadOnly="True" /></td></tr>
<tr><td>备注</td><td><asp:TextBox id="Memo" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
</table>
<p><asp:Button id="success" runat="server" Text="添加" /> <input type="button" value="返回" onclick="location.href='HouseList.aspx'"></p>
</form>
</body></html>
