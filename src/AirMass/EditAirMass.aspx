<%@ Page language="c#" Codebehind="EditAirMass.aspx.cs" AutoEventWireup="false" Inherits="Admin.AirMass.EditAirMass" %>
<%-- Page Admin.AirMass.EditAirMass: 修改空气质量日报. --%>
<html><head><meta charset="utf-8"><title>修改空气质量日报</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="tbContentName" runat="server">修改空气质量日报</asp:Label></h3>
<input type="hidden" id="SHOW_TYPE" runat="server"/>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>日期 *</td><td><asp:TextBox id="TxtDateTime" runat="server" /> (格式：2026-12-14)
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TxtDateTime" ErrorMessage="请输入日期" Display="Dynamic">请输入日期</asp:RequiredFieldValidator></td></tr>
<tr><td>可吸入颗粒物 API *</td><td><asp:TextBox id="TxtAPI_grain" runat="server" /> 级别 <asp:TextBox id="Txtgrade_grain" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TxtAPI_grain" ErrorMessage="请输入可吸入颗粒物API" Display="Dynamic">请输入可吸入颗粒物API</asp:RequiredFieldValidator></td></tr>
<tr><td>二氧化硫 API</td><td><asp:TextBox id="TxtAPI_sulfurdioxide" runat="server" /> 级别 <asp:TextBox id="Txtgrade_sulfurdioxide" runat="server" /></td></tr>
<tr><td>二氧化氮 API</td><td><asp:TextBox id="TxtAPI_nitrogen" runat="server" /> 级别 <asp:TextBox id="Txtgrade_nitrogen" runat="server" /></td></tr>
<tr><td>空气质量状况</td><td><asp:TextBox id="Txtassess" runat="server" /></td></tr>
<tr><td>首要污染物</td><td><asp:TextBox id="Txtinfectant" runat="server" /></td></tr>
<tr><td>显示颜色</td><td><asp:DropDownList id="DrpColor" runat="server"><asp:ListItem Value="green">绿色</asp:ListItem><asp:ListItem Value="blue">蓝色</asp:ListItem><asp:ListItem Value="yellow">黄色</asp:ListItem><asp:ListItem Value="orange">橙色</asp:ListItem><asp:ListItem Value="red">红色</asp:ListItem><asp:ListItem Value="purple">紫色</asp:ListItem><asp:ListItem Value="maroon">褐红色</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>辅助颜色一</td><td><asp:DropDownList id="ddlryhlColor" runat="server"><asp:ListItem Value="green">绿色</asp:ListItem><asp:ListItem Value="blue">蓝色</asp:ListItem><asp:ListItem Value="yellow">黄色</asp:ListItem><asp:ListItem Value="orange">橙色</asp:ListItem><asp:ListItem Value="red">红色</asp:ListItem><asp:ListItem Value="purple">紫色</asp:ListItem><asp:ListItem Value="maroon">褐红色</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>辅助颜色二</td><td><asp:DropDownList id="ddlryhdcolor" runat="server"><asp:ListItem Value="green">绿色</asp:ListItem><asp:ListItem Value="blue">蓝色</asp:ListItem><asp:ListItem Value="yellow">黄色</asp:ListItem><asp:ListItem Value="orange">橙色</asp:ListItem><asp:ListItem Value="red">红色</asp:ListItem><asp:ListItem Value="purple">紫色</asp:ListItem><asp:ListItem Value="maroon">褐红色</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>说明</td><td><asp:TextBox id="Txtdescription" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
</table>
<p><asp:Button id="btnOk" runat="server" Text="保存" /> <input type="button" value="返回" onclick="location.href='VindicateAirMass.aspx'"></p>
</form>
</body></html>
