<%@ Page language="c#" Codebehind="productInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.CompanyInfoManager.productInfo" %>
<%-- Page Admin.CompanyInfoManager.productInfo: 产品信息. --%>
<html><head><meta charset="utf-8"><title>产品信息</title><script src="../js/common.js"></script>
<script>
function check(){
	if(document.getElementById('txtProductName').value.replace(/^\s+|\s+$/g, '') == ''){ alert('请输入产品名称'); return false; }
	if(document.getElementById('ddlType').value == '请选择'){ alert('请选择产品类别'); return false; }
	return true;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<uc:head id="Head1" runat="server"/>
<table border="1" cellpadding="3" cellspacing="0" width="100%">
	<tr><td>产品名称</td><td><asp:TextBox id="txtProductName" runat="server" Width="300"/></td></tr>
	<tr><td>产品类别</td><td><asp:DropDownList id="ddlType" runat="server"/></td></tr>
	<tr><td>型号</td><td><asp:TextBox id="txtModel" runat="server"/></td></tr>
	<tr><td>品牌</td><td><asp:TextBox id="txtBrand" runat="server"/></td></tr>
	<tr><td>价格</td><td><asp:TextBox id="txtPrice" runat="server"/></td></tr>
	<tr><td>产地</td><td><asp:TextBox id="txtAddress" runat="server" Width="300"/></td></tr>
	<tr><td>图片</td><td><input type="file" id="LogoFile" runat="server"/><asp:Image id="ImageUrl" runat="server" Height="60"/></td></tr>
	<tr><td>产品介绍</td><td><asp:TextBox id="txtDesc" runat="server" TextMode="MultiLine" Rows="5" Width="500"/></td></tr>
</table>
<asp:Button id="btnAdd" runat="server" Text="新增"/>
<asp:Button id="btnModify" runat="server" Text="修改"/>
<asp:Button id="btnAuditOK" runat="server" Text="审核通过"/>
<asp:Button id="btnAuditNo" runat="server" Text="审核不通过"/>
<asp:Button id="btnCancel" runat="server" Text="返回" UseSubmitBehavior="false" OnClientClick="history.back();return false;"/>
</form>
</body></html>
