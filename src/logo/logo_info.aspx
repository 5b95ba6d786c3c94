<%@ Page language="c#" Codebehind="logo_info.aspx.cs" AutoEventWireup="false" Inherits="Admin.logo.logo_info" %>
<%-- Page Admin.logo.logo_info: Logo信息. --%>
<html><head><meta charset="utf-8"><title>Logo信息</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<h3>Logo信息 <a href='logo_list.aspx?type=<%= ad_Type %>'>返回列表</a></h3>
<table border="1" cellpadding="4">
	<tr><td>名称</td><td><asp:TextBox id="txt_Name" runat="server" Width="300px"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txt_Name" ErrorMessage="请输入名称" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>Http链接</td><td><asp:TextBox id="httpUrl" runat="server" Width="300px"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="httpUrl" ErrorMessage="请输入链接" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>图片</td><td><input type="file" id="LogoFile" runat="server" size="40"> <font id="FONT1" runat="server">(不选则不修改图片)</font><br>
		<asp:Image id="ImageUrl" runat="server" AlternateText="当前图片" Height="60px"></asp:Image></td></tr>
	<tr><td>排序号</td><td><asp:TextBox id="txt_Seq" runat="server" Width="60px">0</asp:TextBox>
		<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="txt_Seq" ErrorMessage="请输入排序号" Display="Dynamic"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txt_Seq" ValidationExpression="\d+" ErrorMessage="排序号须为数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>是否发布</td><td><asp:CheckBox id="cbx_Ispublic" runat="server" Text="发布"></asp:CheckBox></td></tr>
</table>
<asp:Button id="BtnAdd" runat="server" Text="新增"></asp:Button>
<asp:Button id="BtnUpdate" runat="server" Text="修改"></asp:Button>
<input type="hidden" id="ST_PARENTID" runat="server"><input type="hidden" id="ST_ID" runat="server">
<input type="hidden" id="ST_IMAGEPATH" runat="server"><input type="hidden" id="SHOW_TYPE" runat="server">
</form>
</body></html>
