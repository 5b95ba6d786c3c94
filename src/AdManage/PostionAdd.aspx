<%@ Page language="c#" Codebehind="PostionAdd.aspx.cs" AutoEventWireup="false" Inherits="Admin.AdManage.PostionAdd" %>
<%-- Page Admin.AdManage.PostionAdd: 广告位置. --%>
<html><head><meta charset="utf-8"><title>广告位置</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>广告位置 <a href="EditPostion.aspx?type=add">添加广告位置</a> <a href="PositionList.aspx">广告位置列表</a></h3>
<table border="1" cellpadding="4">
	<tr><td>广告名称</td><td><input type="text" id="txtAI_NAME" runat="server" size="40"></td></tr>
	<tr><td>广告位置</td><td><asp:DropDownList id="ddlApName" runat="server"></asp:DropDownList></td></tr>
	<tr><td>广告类型</td><td><asp:DropDownList id="ddlAT_NAME" runat="server"></asp:DropDownList></td></tr>
	<tr><td>开始时间</td><td><asp:TextBox id="StartDateTiem" runat="server"></asp:TextBox></td></tr>
	<tr><td>结束时间</td><td><asp:TextBox id="EndDateTime" runat="server"></asp:TextBox> <bbtime:DatePicker id="DatePicker1" runat="server"></bbtime:DatePicker></td></tr>
	<tr><td>是否链接</td><td><asp:DropDownList id="ddlAI_ISLINK" runat="server"><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:DropDownList></td></tr>
	<tr><td>链接地址</td><td><asp:TextBox id="txtAI_URLLINK" runat="server" Width="300px"></asp:TextBox></td></tr>
	<tr><td>优先级别</td><td><asp:DropDownList id="ddlAI_PRI" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem></asp:DropDownList></td></tr>
	<tr><td>是否启用</td><td><asp:RadioButtonList id="adaAI_ISOK" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>广告说明</td><td><textarea id="txtAI_MEMO" runat="server" rows="4" cols="60"></textarea></td></tr>
	<tr><td>脚本</td><td><textarea id="txtAI_SCRIPT" runat="server" rows="4" cols="60"></textarea></td></tr>
</table>
<input type="button" id="Save" runat="server" value="保存" onclick="location='EditPostion.aspx?type=add'">
</form>
</body></html>
