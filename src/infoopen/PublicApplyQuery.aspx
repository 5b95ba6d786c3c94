<%@ Page language="c#" Codebehind="PublicApplyQuery.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoOpen.PublicApplyQuery" %>
<%-- Page Admin.InfoOpen.PublicApplyQuery: 申请查询. --%>
<html><head><meta charset="utf-8"><title>申请查询</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<table border="0" cellpadding="3">
<tr><td>申请人类型</td><td><asp:RadioButton id="rbPerson" runat="server" GroupName="isperson" Text="公民" Checked="true" AutoPostBack="true"/>
 <asp:RadioButton id="rbArtificialPerson" runat="server" GroupName="isperson" Text="法人或其他组织" AutoPostBack="true"/></td></tr>
<tr id="trCI_Name" runat="server"><td colspan="2"><asp:Panel id="plCI_Name" runat="server">申请人 <asp:TextBox id="tbCI_Name" runat="server"/></asp:Panel></td></tr>
<tr id="trCO_Name" runat="server"><td colspan="2"><asp:Panel id="plCO_Name" runat="server" Visible="false">单位名称 <asp:TextBox id="tbCO_Name" runat="server"/></asp:Panel></td></tr>
<tr><td>申请时间</td><td><asp:TextBox id="StartDateTime" runat="server" Columns="12"/> 至 <asp:TextBox id="EndDateTime" runat="server" Columns="12"/> (yyyy-MM-dd)</td></tr>
<tr><td>内容</td><td><asp:TextBox id="tbContent" runat="server" Columns="40"/></td></tr>
</table>
<p><input type="button" id="Query" runat="server" value="查询"/></p>
</form>
</body></html>
