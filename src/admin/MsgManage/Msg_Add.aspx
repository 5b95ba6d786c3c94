<%@ Page language="c#" Codebehind="Msg_Add.cs" AutoEventWireup="false" Inherits="Admin.admin.MsgManage.Msg_Add" %>
<%-- Page Admin.admin.MsgManage.Msg_Add: 新增短信. --%>
<html><head><meta charset="utf-8"><title>新增短信</title><script src="../../js/common.js"></script>
<script>
// 定时发送时才显示发送时间
function check_rb(){
	var timed = document.getElementById('rb_dtime').checked;
	showById('StartDateTiem', timed); showById('IMG_StartDate', timed);
	if(!timed) document.getElementById('StartDateTiem').value = '';
}
function check_txt(){
	var phone = document.getElementById('txt_Phone').value.replace(/\s/g, '');
	if(phone == ''){ alert('请输入手机号码！'); return false; }
	if(!/^\d{11}(,\d{11})*$/.test(phone)){ alert('手机号码为11位数字，多个号码用英文逗号分隔！'); return false; }
	if(document.getElementById('txt_MsgContent').value == ''){ alert('请输入短信内容！'); return false; }
	if(document.getElementById('rb_dtime').checked && !/^\d{4}-\d{1,2}-\d{1,2}( \d{1,2}:\d{1,2}(:\d{1,2})?)?$/.test(document.getElementById('StartDateTiem').value)){
		alert('请输入发送时间（yyyy-mm-dd hh:mm）！'); return false;
	}
	return true;
}
function setNow(){
	var d = new Date(), p = function(n){ return (n < 10 ? '0' : '') + n; };
	document.getElementById('StartDateTiem').value = d.getFullYear() + '-' + p(d.getMonth() + 1) + '-' + p(d.getDate()) + ' ' + p(d.getHours()) + ':' + p(d.getMinutes());
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>新增短信</h3>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>手机号码 *</td><td><asp:TextBox id="txt_Phone" runat="server" Width="400" /><br>多个号码用英文逗号分隔</td></tr>
<tr><td>短信内容 *</td><td><textarea id="txt_MsgContent" runat="server" rows="5" cols="50"></textarea></td></tr>
<tr><td>发送方式</td><td><asp:RadioButton id="rb_stime" runat="server" GroupName="sendtime" Text="立即发送" Checked="true" />
	<asp:RadioButton id="rb_dtime" runat="server" GroupName="sendtime" Text="定时发送" />
	<asp:TextBox id="StartDateTiem" runat="server" Width="140" />
	<img id="IMG_StartDate" runat="server" alt="现在" title="填入当前时间" style="cursor:pointer" onclick="setNow()"></td></tr>
</table>
<p><asp:Button id="bntOK" runat="server" Text="保存" /> <input type="button" value="返回" onclick="location.href='Msg_List.aspx'"></p>
</form>
</body></html>
