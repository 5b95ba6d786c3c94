<%@ Page language="c#" Codebehind="online_zixun.aspx.cs" AutoEventWireup="false" Inherits="Admin.online_zixun.online_zixun" %>
<%-- Page Admin.online_zixun.online_zixun: 在线咨询. --%>
<html><head><meta charset="utf-8"><title>在线咨询</title><script src="../js/common.js"></script>
<script>
function check(){
	if(document.getElementById('txtName').value.replace(/\s/g, '') == ''){ alert('请输入姓名！'); return false; }
	if(document.getElementById('txtTite').value.replace(/\s/g, '') == ''){ alert('请输入标题！'); return false; }
	if(document.getElementById('txtContent').value.replace(/\s/g, '') == ''){ alert('请输入咨询内容！'); return false; }
	var m = document.getElementById('txtEmail').value;
	if(m != '' && !/^[^@\s]+@[^@\s]+\.[^@\s]+$/.test(m)){ alert('电子邮件格式不正确！'); return false; }
	return true;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>在线咨询</h3>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>姓名</td><td><asp:TextBox id="txtName" runat="server"/></td></tr>
	<tr><td>电话</td><td><asp:TextBox id="txtTel" runat="server"/></td></tr>
	<tr><td>地址</td><td><asp:TextBox id="txtAddress" runat="server" Width="300px"/></td></tr>
	<tr><td>电子邮件</td><td><asp:TextBox id="txtEmail" runat="server"/></td></tr>
	<tr><td>标题</td><td><asp:TextBox id="txtTite" runat="server" Width="300px"/></td></tr>
	<tr><td>内容</td><td><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="6" Columns="60"/></td></tr>
</table>
<asp:Button id="btnInsert" runat="server" Text="提交" Visible="false"/>
</form>
</body></html>
