<%@ Page language="c#" Codebehind="AddMailbox.aspx.cs" AutoEventWireup="false" Inherits="Admin.VindicateAffair.AddMailbox" %>
<%-- Page Admin.VindicateAffair.AddMailbox: 新增信箱. --%>
<html><head><meta charset="utf-8"><title>新增信箱</title><script src="../js/common.js"></script>
<script>
function check(){
	if (typeof(Page_ClientValidate) == 'function' && !Page_ClientValidate()) return false;
	if (document.getElementById('tbName').value.replace(/\s/g, '') == '') { alert('请填写信箱名称！'); return false; }
	if (document.getElementById('sbCategory_v').value == '') { alert('请选择信箱分类！'); return false; }
	if (document.getElementById('sbCommonWork_v').value == '') { alert('请选择处理部门！'); return false; }
	var seq = document.getElementById('txtSequence');
	if (seq && !/^\d+$/.test(seq.value)) { alert('排列顺序必须为数字！'); return false; }
	return true;
}
</script>
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head runat="server" id="head1"/>
<input type="hidden" id="CategoryId" runat="server">
<table border="1" cellpadding="4" cellspacing="0">
<tr><td>信箱名称</td><td><asp:TextBox id="tbName" runat="server" MaxLength="100" />
	<asp:RequiredFieldValidator id="validatorName" runat="server" ControlToValidate="tbName" ErrorMessage="请填写信箱名称" Display="Dynamic" /></td></tr>
<tr><td>信箱分类</td><td><bbsel:SelectButton id="sbCategory" runat="server" DialogUrl="MailBoxSelectTree.aspx" Readonly="true" />
	<asp:Label id="lbCategoryIsNull" runat="server" Visible="false" ForeColor="Red">请选择信箱分类</asp:Label></td></tr>
<tr><td>处理部门</td><td><bbsel:SelectButton id="sbCommonWork" runat="server" DialogUrl="SelectSubject.aspx" Readonly="true" /></td></tr>
<tr><td>处理时限（天）</td><td><asp:TextBox id="txtDeal_time" runat="server" Width="60" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtDeal_time" ErrorMessage="请填写处理时限" Display="Dynamic" />
	<asp:RegularExpressionValidator id="orderValidator" runat="server" ControlToValidate="txtDeal_time" ValidationExpression="\d{1,4}" ErrorMessage="处理时限必须为天数" Display="Dynamic" /></td></tr>
<tr><td>说明</td><td><textarea id="txtMemo" runat="server" rows="4" cols="50"></textarea>
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtMemo" ErrorMessage="请填写说明" Display="Dynamic" /></td></tr>
</table>
<asp:Repeater id="rpList" runat="server" />
<div><asp:Button id="btnOk" runat="server" Text="保存" /> <input type="button" value="返回" onclick="history.back()"></div>
</form>
</body></html>
