<%@ Page language="c#" Codebehind="EditConnworkSL.aspx.cs" AutoEventWireup="false" Inherits="Admin.ConnworkSL.EditConnworkSL" %>
<%-- Page Admin.ConnworkSL.EditConnworkSL: 互动受理信件处理. --%>
<html><head><meta charset="utf-8"><title>互动受理信件处理</title><script src="../js/common.js"></script>
<script>
// Shows the reply part of the form (n = 1) or hides it (n = 0).
function Display(n){ var e = document.getElementById('trReply'); if(e) e.style.display = n == 1 ? '' : 'none'; }
// The reply must be written before the letter is marked handled.
function btnSubmit(){
	var t = document.getElementById('txtFeedBack');
	if(t && t.value.replace(/\s/g, '') == ''){ alert('请填写回复内容！'); t.focus(); return false; }
	return true;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<h3>互动受理信件处理</h3>
<table border="1" cellpadding="3" cellspacing="0" width="100%">
	<tr><td width="120"><asp:Label id="lblCW_SUBJECT" runat="server">主题</asp:Label></td><td><asp:Label id="CW_SUBJECT" runat="server" /></td></tr>
	<tr><td><asp:Label id="lblCW_APPLYINGNAME" runat="server">来信人</asp:Label></td><td><asp:Label id="CW_APPLYINGNAME" runat="server" /></td></tr>
	<tr><td><asp:Label id="lblcw_applytime" runat="server">来信时间</asp:Label></td><td><asp:Label id="cw_applytime" runat="server" /></td></tr>
	<tr><td><asp:Label id="lblCW_TELCODE" runat="server">联系电话</asp:Label></td><td><asp:Label id="CW_TELCODE" runat="server" /></td></tr>
	<tr><td>电子邮件</td><td><asp:Label id="CW_EMAIL" runat="server" /></td></tr>
	<tr><td>邮政编码</td><td><asp:Label id="lbl_WO_POSTCODE" runat="server" /></td></tr>
	<tr><td>项目名称</td><td><asp:Label id="lbl_WO_PROJECTNAME" runat="server" /></td></tr>
	<tr><td>信箱部门</td><td><asp:Label id="DT_Name" runat="server" /></td></tr>
	<tr><td>受理部门</td><td><asp:Label id="txtCW_APPLYINGDEPT" runat="server" /></td></tr>
	<tr><td><asp:Label id="lblCw_Content" runat="server">来信内容</asp:Label></td><td><asp:TextBox id="CW_CONTENT" runat="server" TextMode="MultiLine" Rows="8" Columns="70" ReadOnly="true" /></td></tr>
	<tr><td>是否超时</td><td><asp:Label id="CW_ISOVERTIME" runat="server" /></td></tr>
	<tr><td>办理状态</td><td><asp:Label id="CW_ISSTAT" runat="server" /></td></tr>
	<tr><td>办结时间</td><td><asp:Label id="CW_FINISHTIME" runat="server" /></td></tr>
	<tr id="trReply" style="display:none"><td><asp:Label id="Label7" runat="server">回复内容</asp:Label></td><td><asp:TextBox id="txtFeedBack" runat="server" TextMode="MultiLine" Rows="8" Columns="70" /></td></tr>
	<tr><td><asp:Label id="datelist" runat="server">往来消息</asp:Label></td><td>
		<asp:DataList id="DataList1" runat="server">
			<ItemTemplate><asp:Label id="lblID" runat="server" /> <asp:Label id="lblTitle" runat="server" /> <asp:HyperLink id="lnkContent" runat="server" NavigateUrl="javascript:void(0)" /> <asp:Label id="lblDate" runat="server" /></ItemTemplate>
		</asp:DataList>
		<asp:Label id="lblSendMessage" runat="server" style="cursor:pointer;text-decoration:underline">发送消息</asp:Label>
	</td></tr>
</table>
<div>
	<asp:Button id="success" runat="server" Text="回复并办结" />
	<input type="button" value="返回" onclick="history.back()">
</div>
<asp:Label id="Label1" runat="server" />
</form>
</body></html>
