<%@ Page language="c#" Codebehind="PicInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.PictureManager.PicInfo" %>
<%-- Page Admin.PictureManager.PicInfo: 图片信息. --%>
<html><head><meta charset="utf-8"><title>图片信息</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<h3>图片信息 <a href="PicList.aspx">返回图片列表</a></h3>
<table border="1" cellpadding="4">
	<tr><td>图片位置</td><td><asp:RadioButtonList id="rblType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
		<asp:ListItem Value="1" Selected="True">浮动广告条</asp:ListItem><asp:ListItem Value="2">首页中间广告位</asp:ListItem><asp:ListItem Value="3">首页下方4张图片位</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>链接地址</td><td><asp:TextBox id="txt_url" runat="server" Width="300px"></asp:TextBox></td></tr>
	<tr><td>图片文件</td><td><input type="file" id="LogoFile" runat="server" size="40"><br>
		<asp:Image id="ImageUrl" runat="server" AlternateText="当前图片" Height="80px"></asp:Image></td></tr>
	<tr id="sequence" runat="server"><td>排序号</td><td><asp:TextBox id="txt_Seq" runat="server" Width="60px">0</asp:TextBox>
		<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="txt_Seq" ErrorMessage="请输入排序号" Display="Dynamic"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txt_Seq" ValidationExpression="\d+" ErrorMessage="排序号须为数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>是否发布</td><td><asp:CheckBox id="ddl_Type" runat="server" Text="发布"></asp:CheckBox></td></tr>
</table>
<asp:Button id="btnAdd" runat="server" Text="新增"></asp:Button>
<asp:Button id="btnModify" runat="server" Text="修改"></asp:Button>
</form>
</body></html>
