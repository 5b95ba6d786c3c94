<%@ Page language="c#" Codebehind="questionnaireDetailInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.commentManger.questionnaireDetailInfo" %>
<%-- Page Admin.commentManger.questionnaireDetailInfo: 问卷问题信息. --%>
<html><head><meta charset="utf-8"><title>问卷问题信息</title><script src="../js/common.js"></script>
<script>
// TextBox1 lists the names of the option boxes added here after three leading entries and ends with a comma (the page reads entries 3 .. n-2).
var itemNo = 0;
function resetItems(){ var t = document.getElementById('TextBox1'); if(t) t.value = 'VT,LIST,ITEM,'; }
function addItem(){
	itemNo++;
	var name = 'voteItem' + itemNo;
	var d = document.createElement('div');
	d.innerHTML = '新选项' + itemNo + '：<input type="text" name="' + name + '" size="50">';
	document.getElementById('newItems').appendChild(d);
	document.getElementById('TextBox1').value += name + ',';
}
function validate(){
	if(document.getElementById('txtQN_NAME').value.replace(/\s/g, '') == ''){ alert('请输入问题内容！'); return false; }
	if(!/^\d+$/.test(document.getElementById('txtVT_SEQUENCE').value.replace(/\s/g, ''))){ alert('排序号必须为数字！'); return false; }
	var names = document.getElementById('TextBox1').value.split(',');
	for(var i = 3; i < names.length - 1; i++){
		var box = document.getElementsByName(names[i])[0];
		if(box && box.value.replace(/\s/g, '') == ''){ alert('请输入选项内容！'); box.focus(); return false; }
	}
	return true;
}
window.addEventListener('load', resetItems, false);
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>问卷问题信息</h3>
<input type="hidden" id="Hidden1" runat="server"/>
<asp:TextBox id="TextBox1" runat="server" style="display:none">VT,LIST,ITEM,</asp:TextBox>
<table border="1" cellpadding="3" cellspacing="0">
	<tr id="tr1" runat="server"><td>问题内容</td><td><input type="text" id="txtQN_NAME" runat="server" size="60"/>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtQN_NAME" ErrorMessage="请输入问题内容" Display="Dynamic">*请输入问题内容</asp:RequiredFieldValidator></td></tr>
	<tr><td>排序号</td><td><input type="text" id="txtVT_SEQUENCE" runat="server" size="6"/>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtVT_SEQUENCE" ErrorMessage="请输入排序号" Display="Dynamic">*请输入排序号</asp:RequiredFieldValidator>
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox1" ErrorMessage="选项列表丢失" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr id="tr2" runat="server"><td>选项<asp:Label id="lbList" runat="server"/></td><td>
		<asp:DataGrid id="grdVoteList" runat="server" AutoGenerateColumns="false" DataKeyField="VT_LISTID" BorderWidth="1" CellPadding="3">
			<HeaderStyle Font-Bold="true"/>
			<Columns>
				<asp:BoundColumn DataField="VT_LISTID" HeaderText="编号"/>
				<asp:BoundColumn DataField="VT_LISTCONTENT" HeaderText="选项内容"/>
				<asp:ButtonColumn CommandName="Delete" Text="删除" HeaderText="删除" CausesValidation="false"/>
			</Columns>
		</asp:DataGrid>
		<asp:Label id="lbShowMessage" runat="server" EnableViewState="false"/>
		<div id="newItems"></div>
		<input type="button" value="增加选项" onclick="addItem()"/>
	</td></tr>
</table>
<asp:Button id="Save" runat="server" Text="保存"/>
<asp:Button id="SaveList" runat="server" Text="保存"/>
<input type="button" id="Back" runat="server" value="返回" causesvalidation="false"/>
<asp:Label id="Messages" runat="server" EnableViewState="false"/>
</form>
</body></html>
