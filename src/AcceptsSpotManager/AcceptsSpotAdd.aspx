<%@ Page language="c#" Codebehind="AcceptsSpotAdd.aspx.cs" AutoEventWireup="false" Inherits="Admin.AcceptsSpotManager.AcceptsSpotAdd" %>
<%-- Page Admin.AcceptsSpotManager.AcceptsSpotAdd: 受理点. --%>
<html><head><meta charset="utf-8"><title>受理点</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<h3><asp:Label id="lblTitle" runat="server">新增</asp:Label>受理点</h3>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>受理点名称</td><td><asp:TextBox id="txtAcceptsSpotName" runat="server" Width="300" />
		<asp:RequiredFieldValidator id="rfvName" runat="server" ControlToValidate="txtAcceptsSpotName" Display="Dynamic" ErrorMessage="请填写受理点名称" /></td></tr>
	<tr><td>所属部门</td><td><bbsel:SelectButton id="SelectButton1" runat="server" DialogUrl="../ProceedingManager/AllDeptCentralismTree.aspx" /></td></tr>
	<tr><td>受理点类型</td><td><asp:DropDownList id="ddl_Type" runat="server">
		<asp:ListItem Value="1">区级受理点</asp:ListItem>
		<asp:ListItem Value="2">街道（镇）受理点</asp:ListItem>
		<asp:ListItem Value="3">其他受理点</asp:ListItem>
	</asp:DropDownList></td></tr>
	<tr><td>地址</td><td><asp:TextBox id="txtAcceptsSpotAdd" runat="server" Width="300" /></td></tr>
	<tr><td>受理时间</td><td><asp:TextBox id="txtAcceptsSpotTime" runat="server" Width="300" /></td></tr>
	<tr><td>电话</td><td><asp:TextBox id="txtAcceptsSpotTel" runat="server" /></td></tr>
	<tr><td>负责人</td><td><asp:TextBox id="txtLeadershipName" runat="server" /></td></tr>
	<tr><td>电子邮件</td><td><asp:TextBox id="txtEmail" runat="server" Width="300" /></td></tr>
	<tr><td>维护部门</td><td><asp:TextBox id="txtweihuDept" runat="server" /></td></tr>
	<tr><td>维护人</td><td><asp:TextBox id="txtweihuName" runat="server" /></td></tr>
	<tr><td>动态标题</td><td><asp:TextBox id="txtDynamicTitleByContent" runat="server" Width="300" /></td></tr>
	<tr><td><asp:Label id="lblCount" runat="server">浏览次数</asp:Label></td><td><asp:TextBox id="txtCount" runat="server" Text="0" Width="60" /></td></tr>
	<tr><td>排序</td><td><asp:TextBox id="txtSEQUENCE" runat="server" Text="0" Width="60" /></td></tr>
	<tr><td>是否公开</td><td><asp:CheckBox id="cbxIspublic" runat="server" Text="公开" Checked="True" /></td></tr>
	<tr><td>简介</td><td><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
	<tr><td>图片（jpg/gif）</td><td><input type="file" id="UP_FILE" runat="server" /></td></tr>
</table>
<table id="tableUserInfo" runat="server" border="1" cellpadding="3" cellspacing="0">
	<tr><td>图片</td><td><asp:Label id="lbl_image" runat="server" Visible="False" /> <asp:HyperLink id="hlk_image" runat="server" Target="_blank" Visible="False">查看图片</asp:HyperLink></td></tr>
	<tr><td>创建人</td><td><asp:TextBox id="txtCreatName" runat="server" ReadOnly="True" /></td></tr>
	<tr><td>创建时间</td><td><asp:TextBox id="txtCreatTime" runat="server" ReadOnly="True" /></td></tr>
	<tr><td>修改人</td><td><asp:TextBox id="txtUpdateName" runat="server" ReadOnly="True" /></td></tr>
	<tr><td>修改时间</td><td><asp:TextBox id="txtUpdateTime" runat="server" ReadOnly="True" /></td></tr>
</table>
<p><input type="submit" id="Submit1" runat="server" value="新增" CausesValidation="false" onclick="return Page_ClientValidate();" /> <input type="button" value="返回" onclick="window.location='AcceptsSpotList.aspx'" /></p>
</form>
</body></html>
