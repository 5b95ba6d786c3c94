<%@ Page language="c#" Codebehind="editTitle.aspx.cs" AutoEventWireup="false" Inherits="Admin.GovMsg.EditTitle" %>
<%-- Page Admin.GovMsg.EditTitle: 修改信息公开目录. --%>
<html><head><meta charset="utf-8"><title>修改信息公开目录</title><script src="../js/common.js"></script>
<script>
// The save button calls add(); Enter in a one-line field does not send the form (only the save button does).
var addClicked = false;
function add(){ addClicked = true; }
document.onkeydown = function(e){ e = e || window.event; var t = e.target || e.srcElement;
	if(e.keyCode == 13 && t.tagName == 'INPUT' && t.type != 'submit' && t.type != 'button') return false; };
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<table border="1" cellpadding="3">
	<tr><td colspan="2">修改信息公开目录</td></tr>
	<tr><td>目录名称</td><td><asp:TextBox id="txtnmae" runat="server" Width="300" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtnmae" ErrorMessage="请填写目录名称" Display="Dynamic" /></td></tr>
	<tr><td>上级目录</td><td><bbsel:SelectButton id="selectTitle" runat="server" DialogUrl="titleTree.aspx" Readonly="True" Width="300px"></bbsel:SelectButton></td></tr>
	<tr><td>模板</td><td><asp:DropDownList id="ddlModelList" runat="server" /></td></tr>
	<tr><td>关键字</td><td><asp:TextBox id="txtkey" runat="server" Width="300" />
		<asp:RadioButtonList id="rblKey" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
			<asp:ListItem Value="1" Selected="True">与</asp:ListItem><asp:ListItem Value="2">或</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>代码</td><td><asp:TextBox id="txtCode" runat="server" Width="300" /></td></tr>
	<tr><td>链接地址</td><td><asp:TextBox id="txtUrl" runat="server" Width="300" /></td></tr>
	<tr><td>是否外部链接</td><td><asp:RadioButtonList id="rblextendvalue1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
			<asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>发布部门</td><td><asp:TextBox id="txtDept" runat="server" Width="300" /></td></tr>
	<tr><td>发布时间</td><td><bbtime:DatePicker id="dpPublishtime" runat="server" /></td></tr>
	<tr><td>类别</td><td><input type="radio" id="Radio1" runat="server" name="rblKind" value="1">内部 <input type="radio" id="Radio2" runat="server" name="rblKind" value="2">外部（属于部门）</td></tr>
	<tr><td>所属部门</td><td><asp:TextBox id="txtDeptId" runat="server" />
		<bbsel:SelectButton id="SelectDept" runat="server" DialogUrl="../ProceedingManager/AllDeptCentralismTree.aspx" Readonly="True" Width="300px"></bbsel:SelectButton></td></tr>
	<tr><td>排序</td><td><asp:TextBox id="txtSequence" runat="server" Width="60" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtSequence" ValidationExpression="\d+" ErrorMessage="排序须为数字" Display="Dynamic" /></td></tr>
	<tr><td>浏览次数</td><td><asp:TextBox id="txtBorwsenum" runat="server" Width="60" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtBorwsenum" ValidationExpression="\d+" ErrorMessage="浏览次数须为数字" Display="Dynamic" /></td></tr>
	<tr><td>需要审核</td><td><asp:RadioButtonList id="rblNeedautit" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
			<asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>状态</td><td><asp:RadioButtonList id="rblDeleteflag" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
			<asp:ListItem Value="1" Selected="True">正常</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>备注</td><td><asp:TextBox id="txtExtendmemo1" runat="server" Width="300" /></td></tr>
	<tr><td>说明</td><td><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
		<tr><td colspan="2"><asp:Button id="success" runat="server" Text="保存" /> <input type="button" value="返回" onclick="location.href='TitleList.aspx'"></td></tr>
</table>
</form>
</body></html>
