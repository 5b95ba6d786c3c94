<%@ Page language="c#" Codebehind="EditAdvInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.AdManage.EditAdvInfo" %>
<%-- Page Admin.AdManage.EditAdvInfo: 修改广告. --%>
<html><head><meta charset="utf-8"><title>修改广告</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<script>
// Shows the link address only when the ad is a link.
function isLink(){ showById('rowUrl', document.getElementById('ddlAI_ISLINK').value == '1'); }
// The "replace file" box shows the button that deletes the current file (a new one can then be chosen).
function check(){
	var c = document.getElementById('chkIseitFile'), d = document.getElementById('DeleteFile');
	if(!c || !d) return;
	d.style.display = c.checked ? '' : 'none';
	c.onclick = check;
}
// Before saving: a file must be there, and its kind must fit the ad type (GetFileInfo.SetFileExName: 1 picture, 2 flash).
function checkFileName(){
	var f = document.getElementById('FileName'), t = document.getElementById('ddlAT_NAME');
	if(!f) return true;
	if(f.value == ''){ alert('请选择广告文件'); return false; }
	var r = Admin.AdManage.MyFile.GetFileInfo.SetFileExName(f.value.replace(/^.*[\\\/]/, ''));
	if(r.error) return true;
	if(t.value == '1' && r.value != '2'){ alert('文件格式必须为*.swf[动态flash]'); return false; }
	if(t.value != '1' && r.value != '1'){ alert('文件格式必须为图片(*.gif,*.jpg,*.png,*.bmp)'); return false; }
	return true;
}
function dels(){ return confirm('确定要删除该广告文件吗？'); }
</script>
<h3>修改广告 <a href="AdvList.aspx">返回广告列表</a></h3>
<table border="1" cellpadding="4">
	<tr><td>广告名称</td><td><input type="text" id="txtAI_NAME" runat="server" size="40">
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtAI_NAME" ErrorMessage="请输入广告名称" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>广告位置</td><td><asp:DropDownList id="ddlApName" runat="server"></asp:DropDownList>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="ddlApName" ErrorMessage="请选择广告位置" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>广告类型</td><td><asp:DropDownList id="ddlAT_NAME" runat="server"></asp:DropDownList>
		<asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="ddlAT_NAME" ErrorMessage="请选择广告类型" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>广告文件</td><td><asp:HyperLink id="hlFileParth" runat="server" Target="_blank"></asp:HyperLink>
		<asp:CheckBox id="chkIseitFile" runat="server" Text="更换文件"></asp:CheckBox>
		<asp:ImageButton id="DeleteFile" runat="server" AlternateText="删除文件" CausesValidation="False"></asp:ImageButton>
		<input type="file" id="FileName" runat="server" size="40">
		<input type="hidden" id="txtFileParth" runat="server">
		<asp:Label id="lbIsFile" runat="server"></asp:Label></td></tr>
	<tr><td>开始时间</td><td><bbtime:DateTimePicker id="startTime" runat="server"></bbtime:DateTimePicker></td></tr>
	<tr><td>结束时间</td><td><bbtime:DateTimePicker id="endTime" runat="server"></bbtime:DateTimePicker></td></tr>
	<tr><td>是否链接</td><td><asp:DropDownList id="ddlAI_ISLINK" runat="server" onchange="isLink()"><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:DropDownList></td></tr>
	<tr id="rowUrl"><td>链接地址</td><td><asp:TextBox id="txtAI_URLLINK" runat="server" Width="300px"></asp:TextBox>
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtAI_URLLINK" ValidationExpression="https?://\S+" ErrorMessage="链接地址须以http://开头" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>优先级别</td><td><asp:DropDownList id="ddlAI_PRI" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem></asp:DropDownList></td></tr>
	<tr><td>是否启用</td><td><asp:RadioButtonList id="adaAI_ISOK" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>广告说明</td><td><textarea id="txtAI_MEMO" runat="server" rows="4" cols="60"></textarea></td></tr>
	<tr><td>脚本</td><td><textarea id="txtAI_SCRIPT" runat="server" rows="4" cols="60"></textarea></td></tr>
</table>
<asp:Button id="Save" runat="server" Text="保存"></asp:Button>
<input type="submit" id="Delete" runat="server" value="删除广告" onclick="if(!del()) return false;">
<asp:Label id="lblIsLink" runat="server"></asp:Label>
<asp:Label id="Label1" runat="server"></asp:Label>
</form>
</body></html>
