<%@ Page language="c#" Codebehind="EditPostion.aspx.cs" AutoEventWireup="false" Inherits="Admin.AdManage.EditPostion" %>
<%-- Page Admin.AdManage.EditPostion: 广告位置. --%>
<html><head><meta charset="utf-8"><title>广告位置</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<script>
function displayValue(){
	var r = document.getElementsByName('adaDISPLAY');
	for(var i = 0; i < r.length; i++) if(r[i].checked) return r[i].value;
	return '';
}
// The default picture rows (type, file) show only when the position shows a default picture.
function showRows(){
	var on = displayValue() == '1';
	showById('tr2', on); showById('tr3', on); showById('tr4', on);
}
// No default picture: pick "不显示" when nothing is picked yet and hide the picture rows.
function aa(){
	var r = document.getElementsByName('adaDISPLAY');
	if(displayValue() == '' && r.length > 0) r[0].checked = true;
	showRows();
}
// With a default picture: a type must be chosen, and a new file must fit it (GetFileInfo.SetFileExName: 1 picture, 2 flash).
function checkImg(){
	if(displayValue() != '1') return true;
	var t = document.getElementById('ddlAT_NAME'), f = document.getElementById('FileName');
	if(t.value == ''){ alert('请选择广告类型'); return false; }
	if(!f) return true;
	if(f.value == ''){ alert('请选择默认图片文件'); return false; }
	var r = Admin.AdManage.MyFile.GetFileInfo.SetFileExName(f.value.replace(/^.*[\\\/]/, ''));
	if(r.error) return true;
	if(t.value == '1' && r.value != '2'){ alert('文件格式必须为*.swf[动态flash]'); return false; }
	if(t.value != '1' && r.value != '1'){ alert('文件格式必须为图片(*.gif,*.jpg,*.png,*.bmp)'); return false; }
	return true;
}
function dels(){ return confirm('确定要删除该图片文件吗？'); }
</script>
<h3>广告位置 <a href="PositionList.aspx">返回位置列表</a></h3>
<table border="1" cellpadding="4">
	<tr><td>位置名称</td><td><input type="text" id="txtAP_NAME" runat="server" size="40">
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtAP_NAME" ErrorMessage="请输入位置名称" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>位置代码</td><td><input type="text" id="txtAP_CODE" runat="server" size="30"> (如 home_float)
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtAP_CODE" ErrorMessage="请输入位置代码" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>宽度</td><td><input type="text" id="txtAP_WIDTH" runat="server" size="8">
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="txtAP_WIDTH" ErrorMessage="请输入宽度" Display="Dynamic"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtAP_WIDTH" ValidationExpression="\d+" ErrorMessage="宽度须为数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>高度</td><td><input type="text" id="txtAP_HEIGHT" runat="server" size="8">
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="txtAP_HEIGHT" ErrorMessage="请输入高度" Display="Dynamic"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtAP_HEIGHT" ValidationExpression="\d+" ErrorMessage="高度须为数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>表现形式</td><td><asp:DropDownList id="ddlAF_NAME" runat="server"></asp:DropDownList>
		<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="ddlAF_NAME" ErrorMessage="请选择表现形式" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>默认图片</td><td><asp:RadioButtonList id="adaDISPLAY" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" onclick="showRows()"><asp:ListItem Value="0">不显示</asp:ListItem><asp:ListItem Value="1">显示</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr id="tr2" runat="server"><td>广告类型</td><td><asp:DropDownList id="ddlAT_NAME" runat="server"></asp:DropDownList></td></tr>
	<tr id="tr3" runat="server"><td>图片文件</td><td><asp:HyperLink id="hlFileNAme" runat="server" Target="_blank"></asp:HyperLink>
		<asp:CheckBox id="chkFile" runat="server" Text="保留" Checked="True"></asp:CheckBox>
		<asp:ImageButton id="DeleteFile" runat="server" AlternateText="删除图片" CausesValidation="False"></asp:ImageButton>
		<input type="file" id="FileName" runat="server" size="40"></td></tr>
	<tr id="tr4" runat="server"><td>文件路径</td><td><asp:Label id="lblFileParth" runat="server"></asp:Label></td></tr>
	<tr><td>说明</td><td><textarea id="txtAP_MEMO" runat="server" rows="4" cols="60"></textarea></td></tr>
</table>
<asp:Button id="Save" runat="server" Text="保存"></asp:Button>
<div style="display:none">
	<asp:DropDownList id="ddlApName" runat="server"></asp:DropDownList>
	<bbtime:DatePicker id="DatePicker1" runat="server"></bbtime:DatePicker>
	<input type="text" id="txt" runat="server"><input type="text" id="Text1" runat="server">
	<asp:Button id="b1" runat="server" Text="b1" CausesValidation="False"></asp:Button>
</div>
<asp:Label id="Label1" runat="server"></asp:Label>
<script>showRows();</script>
</form>
</body></html>
