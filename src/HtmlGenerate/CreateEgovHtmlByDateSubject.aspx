<%@ Page language="c#" Codebehind="CreateEgovHtmlByDateSubject.aspx.cs" AutoEventWireup="false" Inherits="Admin.HtmlGenerate.CreateHtmlEgovByDataSubject" %>
<%-- Page Admin.HtmlGenerate.CreateHtmlEgovByDataSubject: 按日期和栏目生成政务公开静态页面. --%>
<html><head><meta charset="utf-8"><title>按日期和栏目生成政务公开静态页面</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>按日期和栏目生成政务公开静态页面</h3>
<table border="0" cellpadding="3">
<tr><td>栏目</td><td><bbsel:SelectButton id="SelectButton1" runat="server" DialogUrl="../SubjectMap.aspx" Readonly="true"/></td></tr>
<tr><td>开始日期</td><td><bbtime:DatePicker id="dbBeginDate" runat="server"/></td></tr>
<tr><td>结束日期</td><td><bbtime:DatePicker id="dbEndDate" runat="server"/></td></tr>
</table>
<p><asp:Button id="btnStart" runat="server" Text="开始生成" OnClientClick="return htmlJobStart();"/> <asp:Button id="btnStop" runat="server" Text="停止" OnClientClick="htmlJob.StopHtmlThread(); return false;"/></p>
<input type="hidden" id="hidCreateStatus" runat="server" value="0"/>
<div id="progress"></div>
<asp:Literal id="Literal1" runat="server"/>
<script>
var htmlJob = Admin.HtmlGenerate.CreateHtmlEgovByDataSubject;
function htmlJobStart(){
	var ids = document.getElementById('SelectButton1_v').value, names = document.getElementById('SelectButton1_t').value;
	var b = document.getElementById('dbBeginDate').value, e = document.getElementById('dbEndDate').value;
	var r = htmlJob.ExecteCreateHtmlThreads(ids, names, b, e);
	if(r.value == '0'){
		if(htmlJob.CheckThreadStatus().value == '1'){ alert('已有生成任务在运行，请稍候'); htmlJobPoll(); return false; }
		htmlJob.ClearSource();
		r = htmlJob.ExecteCreateHtmlThreads(ids, names, b, e);
	}
	if(r.error){ alert(r.error.Message); return false; }
	if(r.value != '1'){ alert(r.value); return false; }
	document.getElementById('hidCreateStatus').value = '1';
	htmlJobPoll();
	return false;
}
function htmlJobText(label, v){
	var p = (v || '').split(','), s = p.length > 1 ? p[1] : '';
	return label + '：' + (s == 'Finish' ? '100' : (s == '' ? '0' : Math.round(parseFloat(s)))) + '%';
}
function htmlJobPoll(){
	var d = htmlJob.GetDetailProcess().value, rv = htmlJob.ReviewProcess().value, n = htmlJob.NdexProcess().value;
	var alive = htmlJob.CheckThreadStatus().value == '1', f = htmlJob.GetFinishState().value;
	document.getElementById('progress').innerHTML = '当前栏目：' + ((d || '').split(',')[0]) + '<br>' + htmlJobText('文章页', d) + '<br>' + htmlJobText('列表页', rv) + '<br>' + htmlJobText('首页', n);
	if(f == 'Finish' || !alive){
		htmlJob.ClearSource();
		document.getElementById('hidCreateStatus').value = '0';
		alert(f == 'Finish' ? '静态页面生成完毕' : '生成已中止');
		return;
	}
	setTimeout(htmlJobPoll, 1000);
}
if(document.getElementById('hidCreateStatus').value == '1') htmlJobPoll();
</script>
</form>
</body></html>
