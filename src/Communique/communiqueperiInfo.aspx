<%@ Page language="c#" Codebehind="communiqueperiInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.Communique.communiqueperiInfo" %>
<%-- Page Admin.Communique.communiqueperiInfo: 期刊. --%>
<html><head><meta charset="utf-8"><title>期刊</title><script src="../js/common.js"></script>
<script>
// 1: the issue has no file yet, show the file input; 2: show the issue's file with a choice to replace it.
function fnSelectTiKind(kind){
	showById('rowFile', kind == 1);
	showById('rowFileName', kind == 2);
}
</script></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<h3><asp:Label id="labqikan" runat="server"></asp:Label></h3>
<table border="1" cellpadding="4">
	<tr><td>年份</td><td><asp:DropDownList id="ddlyear" runat="server"></asp:DropDownList> 年
		第 <asp:DropDownList id="ddlperiod" runat="server"></asp:DropDownList> 期</td></tr>
	<tr><td>排序号</td><td><asp:TextBox id="txtsequence" runat="server" Width="60px">0</asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtsequence" ErrorMessage="请输入排序号" Display="Dynamic"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtsequence" ValidationExpression="\d+" ErrorMessage="排序号须为数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>总期数</td><td><asp:TextBox id="txtcount" runat="server" Width="60px">0</asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtcount" ErrorMessage="请输入总期数" Display="Dynamic"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtcount" ValidationExpression="\d+" ErrorMessage="总期数须为数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr id="rowFileName" style="display:none"><td>期刊文件</td><td><asp:HyperLink id="labfilename" runat="server" Target="_blank"></asp:HyperLink>
		<input type="button" value="下载" onclick="location='DownLoad.aspx?isDownLoad=1&id='+document.getElementById('aaa').value">
		<input type="button" value="重新上传" onclick="fnSelectTiKind(1)"></td></tr>
	<tr id="rowFile"><td>上传文件</td><td><input type="file" id="fileload" runat="server" size="40"></td></tr>
</table>
<qnup:MultiFileUpload id="MultiFileUpload1" runat="server" Visible="False"></qnup:MultiFileUpload>
<input type="hidden" id="aaa" runat="server">
<asp:Button id="success" runat="server" Text="保存"></asp:Button>
<input type="button" value="返回" onclick="location='communiqueperiList.aspx'">
</form>
<script>
// The page writes fnSelectTiKind(n) in <script for=window event=onload> before its markup; run it once the page is there.
window.addEventListener('load', function(){
	var s = document.getElementsByTagName('script');
	for(var i = 0; i < s.length; i++)
		if((s[i].getAttribute('for') || '').toLowerCase() == 'window' && s[i].text.indexOf('fnSelectTiKind') >= 0) eval(s[i].text);
}, false);
</script>
</body></html>
