<%@ Page language="c#" Codebehind="AddApprovalProcess.aspx.cs" AutoEventWireup="false" Inherits="Admin.ApprovalProcess.AddApprovalProcess" %>
<%-- Page Admin.ApprovalProcess.AddApprovalProcess: 添加审批进程. --%>
<html><head><meta charset="utf-8"><title>添加审批进程</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>添加审批进程</h3>
<input type="hidden" id="SHOW_TYPE" runat="server"/>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>申报日期 *</td><td><asp:TextBox id="TxtBidDate" runat="server" /> (格式：2026-12-14)
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TxtBidDate" ErrorMessage="请输入申报日期" Display="Dynamic">请输入申报日期</asp:RequiredFieldValidator></td></tr>
<tr><td>单位名称 *</td><td><asp:TextBox id="TxtCompanyName" runat="server" Width="300" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TxtCompanyName" ErrorMessage="请输入单位名称" Display="Dynamic">请输入单位名称</asp:RequiredFieldValidator></td></tr>
<tr><td>受理人</td><td><asp:TextBox id="TxtAddressee" runat="server" /></td></tr>
<tr><td>经办人</td><td><asp:TextBox id="TxtAttn" runat="server" /></td></tr>
<tr><td>联系电话</td><td><asp:TextBox id="TxtTelephone" runat="server" /></td></tr>
<tr><td>办理情况</td><td><asp:DropDownList id="TxtHandling" runat="server"><asp:ListItem Value="已受理">已受理</asp:ListItem><asp:ListItem Value="办理中">办理中</asp:ListItem><asp:ListItem Value="已办结">已办结</asp:ListItem><asp:ListItem Value="不予受理">不予受理</asp:ListItem></asp:DropDownList></td></tr>
</table>
<p><asp:Button id="success" runat="server" Text="添加" /> <input type="button" value="返回" onclick="location.href='VindicateApprovalProcess.aspx'"></p>
</form>
</body></html>
