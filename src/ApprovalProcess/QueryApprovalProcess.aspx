<%@ Page language="c#" Codebehind="QueryApprovalProcess.aspx.cs" AutoEventWireup="false" Inherits="Admin.ApprovalProcess.QueryApprovalProcess" %>
<%-- Page Admin.ApprovalProcess.QueryApprovalProcess: 查询审批进程. --%>
<html><head><meta charset="utf-8"><title>查询审批进程</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>查询审批进程</h3>
<asp:DropDownList id="TxtInfoType" runat="server" Visible="False" />
<asp:TextBox id="TxtNAME" runat="server" Visible="False" />
<asp:TextBox id="TxtAddress" runat="server" Visible="False" />
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>申报日期</td><td>从 <asp:TextBox id="StartDateTime" runat="server" /> 到 <asp:TextBox id="EndDateTime" runat="server" /> (格式：2026-12-14)</td></tr>
<tr><td>单位名称</td><td><asp:TextBox id="TxtCompanyName" runat="server" Width="300" /></td></tr>
<tr><td>办理情况</td><td><asp:DropDownList id="TxtHandling" runat="server"><asp:ListItem Value="全部">全部</asp:ListItem><asp:ListItem Value="已受理">已受理</asp:ListItem><asp:ListItem Value="办理中">办理中</asp:ListItem><asp:ListItem Value="已办结">已办结</asp:ListItem><asp:ListItem Value="不予受理">不予受理</asp:ListItem></asp:DropDownList></td></tr>
</table>
<p><input type="submit" id="Query" runat="server" value="查询" /> <input type="button" value="返回" onclick="location.href='VindicateApprovalProcess.aspx'"></p>
</form>
</body></html>
