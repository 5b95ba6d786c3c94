<%@ Page language="c#" Codebehind="SearchConnworkSL.aspx.cs" AutoEventWireup="false" Inherits="Admin.ConnworkSL.SearchConnworkSL" %>
<%-- Page Admin.ConnworkSL.SearchConnworkSL: 互动受理信件查询. --%>
<html><head><meta charset="utf-8"><title>互动受理信件查询</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>互动受理信件查询</h3>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>信箱类别</td><td><asp:DropDownList id="DropDownList1" runat="server" /></td></tr>
	<tr id="trSLBM" runat="server"><td>受理部门</td><td><bbsel:SelectButton id="SelectButton1" runat="server" DialogUrl="../ProceedingManager/AllDeptCentralismTree.aspx" /></td></tr>
	<tr><td>主题</td><td><asp:TextBox id="txtCW_SUBJECT" runat="server" Width="240" /></td></tr>
	<tr><td>来信人</td><td><asp:TextBox id="txtCW_APPLYINGNAME" runat="server" Width="160" /></td></tr>
	<tr><td>来信时间</td><td><bbtime:DatePicker id="dpBegin" runat="server" /> 至 <bbtime:DatePicker id="dpEnd" runat="server" /></td></tr>
	<tr><td>办理状态</td><td><asp:RadioButtonList id="rbStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
		<asp:ListItem Value="-1" Selected="True">全部</asp:ListItem>
		<asp:ListItem Value="0">待处理</asp:ListItem>
		<asp:ListItem Value="1">已处理</asp:ListItem>
	</asp:RadioButtonList></td></tr>
	<tr style="display:none"><td>用户类别</td><td><asp:DropDownList id="ddl_userKind" runat="server" /> <asp:TextBox id="txt_workName" runat="server" /> <input type="checkbox" id="Checkbox1" runat="server"></td></tr>
	<tr><td colspan="2"><input type="submit" id="Submit1" runat="server" value="查询"></td></tr>
</table>
</form>
</body></html>
