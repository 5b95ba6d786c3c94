<%@ Page language="c#" Codebehind="Module_Modify.aspx.cs" AutoEventWireup="false" Inherits="Admin.Module" %>
<%-- Page Admin.Module: 模块维护. --%>
<html><head><meta charset="utf-8"><title>模块维护</title><script src="js/common.js"></script>
<script>
function check() {
	if (document.getElementById('ST_NAME').value.replace(/\s/g, '') == '') { alert('请输入模块名称！'); return false; }
	if (!/^\d+$/.test(document.getElementById('Btn_ST_PARENT_v').value)) { alert('请选择上级模块！'); return false; }
	return true;
}
function del() { return confirm('确定删除该模块吗？'); }
function selectImage() { window.open('Module_Modify_ImageSelect.aspx', 'imgsel', 'width=500,height=400,scrollbars=yes'); return false; }
function setImage(name) {
	document.getElementById('ST_IMAGE').value = name;
	document.getElementById('IMG2').src = 'admin/images/menu/Img1/' + name;
	document.getElementById('IMG2').style.display = '';
}
window.onload = function () { var v = document.getElementById('ST_IMAGE').value; if (v != '') setImage(v); };
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="ST_ID" runat="server">
<input type="hidden" id="ST_PARENTID" runat="server">
<input type="hidden" id="SHOW_TYPE" runat="server">
<input type="hidden" id="ST_IMAGEPATH" runat="server">
<table border="1" cellpadding="4" cellspacing="0">
<tr><td>模块名称 *</td><td><input type="text" id="ST_NAME" runat="server" maxlength="100" size="40"></td></tr>
<tr><td>上级模块 *</td><td><bbsel:SelectButton id="Btn_ST_PARENT" runat="server" DialogUrl="ModuleSelect.aspx"></bbsel:SelectButton></td></tr>
<tr><td>链接地址</td><td><input type="text" id="ST_URL" runat="server" maxlength="500" size="60"></td></tr>
<tr><td>模块代码</td><td><input type="text" id="ST_CODE" runat="server" maxlength="50" size="20"></td></tr>
<tr><td>图片</td><td><input type="text" id="ST_IMAGE" runat="server" maxlength="200" size="30"> <a href="#" onclick="return selectImage();">选择图片</a> <img id="IMG2" runat="server" alt="" style="display:none"></td></tr>
<tr><td>快速帮助</td><td><textarea id="ST_FASTHELP" runat="server" rows="4" cols="60"></textarea></td></tr>
<tr><td colspan="2" align="center">
<asp:Button id="BtnAdd" runat="server" Text="新增"></asp:Button>
<asp:Button id="BtnUpdate" runat="server" Text="修改"></asp:Button>
<asp:Button id="BtnDel" runat="server" Text="删除"></asp:Button>
<input type="button" value="返回" onclick="history.back();">
</td></tr>
</table>
</form>
</body></html>
