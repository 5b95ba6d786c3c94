<%@ Page language="c#" Codebehind="publicServiceEdit.aspx.cs" AutoEventWireup="false" Inherits="Admin.PublicService.publicServiceEdit" %>
<%-- Page Admin.PublicService.publicServiceEdit: 公众服务编辑. --%>
<html><head><meta charset="utf-8"><title>公众服务编辑</title><script src="../js/common.js"></script>
<script>
function add(){
	var kind = document.getElementsByName('rblKind');
	var owner = document.getElementById('ddlownerdtid');
	if(kind.length > 1 && kind[1].checked && owner && owner.value == ''){ alert('请选择栏目'); return false; }
	return true;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<table border="1" cellpadding="3" cellspacing="0" width="100%">
	<tr><td>名称</td><td><asp:TextBox id="txtnmae" runat="server" Width="400"/><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtnmae" ErrorMessage="请输入名称" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>上级栏目</td><td><bbsel:SelectButton id="selectTitle" runat="server" DialogUrl="../GovMsg/selectpublic.aspx" SelectedValue="1" SelectedText="公众服务"/></td></tr>
	<tr><td>模板</td><td><asp:DropDownList id="ddlModelList" runat="server"/></td></tr>
	<tr><td>编号</td><td><asp:TextBox id="txtCode" runat="server"/></td></tr>
	<tr><td>关键字</td><td><asp:TextBox id="txtkey" runat="server" Width="300"/>
		<asp:RadioButtonList id="rblKey" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">关联</asp:ListItem><asp:ListItem Value="0">不关联</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>办事链接</td><td><asp:DropDownList id="ddlTi_Url" runat="server"/> <asp:TextBox id="txtUrl" runat="server" Visible="false"/></td></tr>
	<tr><td>发布部门</td><td><asp:TextBox id="txtDept" runat="server"/></td></tr>
	<tr><td>发布时间</td><td><bbtime:DatePicker id="dpPublishtime" runat="server"/></td></tr>
	<tr><td>排序号</td><td><asp:TextBox id="txtSequence" runat="server" Text="0"/><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtSequence" ValidationExpression="\d+" ErrorMessage="排序号须为数字" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
	<tr><td>浏览次数</td><td><asp:TextBox id="txtBorwsenum" runat="server" Text="0"/><asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtBorwsenum" ValidationExpression="\d+" ErrorMessage="浏览次数须为数字" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
	<tr><td>需要审核</td><td><asp:RadioButtonList id="rblNeedautit" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>显示</td><td><asp:RadioButtonList id="rblDeleteflag" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">显示</asp:ListItem><asp:ListItem Value="0">不显示</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>发文类型</td><td><input type="radio" id="Radio1" name="rblKind" value="1" runat="server"/>区政府 <input type="radio" id="Radio2" name="rblKind" value="2" runat="server"/>部门 <asp:DropDownList id="ddlownerdtid" runat="server"/></td></tr>
	<tr><td>附件页面类型</td><td><asp:RadioButtonList id="rblextendvalue1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">列表</asp:ListItem><asp:ListItem Value="2">正文</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>说明</td><td><asp:TextBox id="txtExtendmemo1" runat="server" Width="400"/></td></tr>
	<tr><td>内容</td><td><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="8" Width="500"/></td></tr>
</table>
<asp:Button id="success" runat="server" Text="保存"/> <input type="button" value="返回" onclick="location.href='publicServiceList.aspx'"/>
<script>
(function(){
	var v = '<%= strTI_EXTENDVALUE1 %>';
	if(v == '') return;
	var r = document.getElementsByName('rblextendvalue1');
	for(var i = 0; i < r.length; i++) r[i].checked = (r[i].value == v);
})();
</script>
</form>
</body></html>
