<%@ Page language="c#" Codebehind="AddInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.GovMsg.AddInfo" %>
<%-- Page Admin.GovMsg.AddInfo: 添加公开信息. --%>
<html><head><meta charset="utf-8"><title>添加公开信息</title><script src="../js/common.js"></script>
<script>
// The save button calls add(); Enter in a one-line field does not send the form (only the save button does).
var addClicked = false;
function add(){ addClicked = true; }
document.onkeydown = function(e){ e = e || window.event; var t = e.target || e.srcElement;
	if(e.keyCode == 13 && t.tagName == 'INPUT' && t.type != 'submit' && t.type != 'button') return false; };
// SelectTiele's SelectFunction: the catalogue entry chosen, list the models of its texts (sub-models of the entry's model).
function test(value, text){
	var sel = document.getElementById('ddlmodel');
	document.getElementById('txtselect').value = '';
	if(!sel) return;
	sel.options.length = 0;
	if(value == '') return;
	WebUI.Common.AjaxMethod.ddlmodel(parseInt(value, 10), function(res){
		if(res.error){ alert(res.error.Message); return; }
		var rows = res.value.Tables[0].Rows;
		sel.options.add(new Option('请选择模板', ''));
		for(var i = 0; i < rows.length; i++) sel.options.add(new Option(rows[i].tm_name, rows[i].tm_id));
	});
}
function modelChosen(sel){ document.getElementById('txtselect').value = sel.value; }
</script></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<table border="1" cellpadding="3">
	<tr><td colspan="2">添加公开信息</td></tr>
	<tr><td>标题</td><td><asp:TextBox id="txtnmae" runat="server" Width="400" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtnmae" ErrorMessage="请填写标题" Display="Dynamic" /></td></tr>
	<tr><td>所属目录</td><td><bbsel:SelectButton id="SelectTiele" runat="server" DialogUrl="selectTree.aspx" Readonly="True" Width="300px"></bbsel:SelectButton></td></tr>
	<tr><td>模板</td><td><asp:DropDownList id="ddlmodel" runat="server" onchange="modelChosen(this)" />
		<asp:TextBox id="txtselect" runat="server" style="display:none" /></td></tr>
	<tr><td>关键字</td><td><asp:TextBox id="txtkey" runat="server" Width="300" />
		<asp:RadioButtonList id="rblKey" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
			<asp:ListItem Value="1" Selected="True">与</asp:ListItem><asp:ListItem Value="2">或</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>来源</td><td><asp:TextBox id="txtSource" runat="server" Width="300" /></td></tr>
	<tr><td>显示日期</td><td><bbtime:DatePicker id="DPdate" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="DPdate" ErrorMessage="请填写显示日期" Display="Dynamic" /></td></tr>
	<tr><td>录入日期</td><td><asp:TextBox id="infoTime" runat="server" ReadOnly="true" /></td></tr>
	<tr><td>发布日期</td><td><asp:TextBox id="Publishtime" runat="server" ReadOnly="true" /></td></tr>
	<tr><td>发布部门</td><td><asp:TextBox id="txtDeptId" runat="server" Visible="false" />
		<bbsel:SelectButton id="SelectDept" runat="server" DialogUrl="../ProceedingManager/AllDeptCentralismTree.aspx" Readonly="True" Width="300px"></bbsel:SelectButton></td></tr>
	<tr><td>排序</td><td><asp:TextBox id="txtSequence" runat="server" Width="60" Text="0" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="txtSequence" ErrorMessage="请填写排序" Display="Dynamic" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtSequence" ValidationExpression="\d+" ErrorMessage="排序须为数字" Display="Dynamic" /></td></tr>
	<tr><td>浏览次数</td><td><asp:TextBox id="txtBorwsenum" runat="server" Width="60" Text="0" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtBorwsenum" ValidationExpression="\d+" ErrorMessage="浏览次数须为数字" Display="Dynamic" /></td></tr>
	<tr><td>内容</td><td><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="10" Columns="70" /></td></tr>
	<tr><td>附件</td><td><bbup:MultiFileUpload id="MultiFileUpload1" runat="server"></bbup:MultiFileUpload></td></tr>
	<tr><td>其他</td><td><asp:DropDownList id="DropDownList1" runat="server" Visible="false" /></td></tr>
	<tr><td colspan="2"><asp:Button id="success" runat="server" Text="保存" /> <input type="button" value="返回" onclick="location.href='publishList.aspx'"></td></tr>
</table>
</form>
</body></html>
