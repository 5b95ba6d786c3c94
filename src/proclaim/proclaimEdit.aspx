<%@ Page language="c#" Codebehind="proclaimEdit.aspx.cs" AutoEventWireup="false" Inherits="Admin.proclaim.proclaimEdit" %>
<%-- Page Admin.proclaim.proclaimEdit: 修改公告. --%>
<html><head><meta charset="utf-8"><title>修改公告</title><script src="../js/common.js"></script>
<script>
// After the parent entry is chosen: the "其他类" entries take a free extended value (TextBox1) instead of the choice list.
function test(value, text){
	var other = text == '其他类';
	showById('spanExtendList', !other);
	showById('TextBox1', other);
}
function add(){ return true; }
</script>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>修改公告</h3>
<table border="1" cellpadding="4">
	<tr><td>公告名称</td><td><asp:TextBox id="txtnmae" runat="server" Width="400px"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtnmae" ErrorMessage="请输入公告名称" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>上级栏目</td><td><bbsel:SelectButton id="selectTitle" runat="server" DialogUrl="../GovMsg/selectTree.aspx" Readonly="True" Width="250px"></bbsel:SelectButton></td></tr>
	<tr><td>模板</td><td><asp:DropDownList id="ddlModelList" runat="server"></asp:DropDownList></td></tr>
	<tr><td>关键字</td><td><asp:TextBox id="txtkey" runat="server" Width="300px"></asp:TextBox>
		<asp:RadioButtonList id="rblKey" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">与</asp:ListItem><asp:ListItem Value="2">或</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>编码</td><td><asp:TextBox id="txtCode" runat="server" Width="200px"></asp:TextBox></td></tr>
	<tr><td>链接地址</td><td><asp:TextBox id="txtUrl" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>发布部门</td><td><asp:TextBox id="txtDept" runat="server" Width="200px"></asp:TextBox></td></tr>
	<tr><td>发布日期</td><td><bbtime:DatePicker id="dpPublishtime" runat="server"></bbtime:DatePicker></td></tr>
	<tr><td>排序号</td><td><asp:TextBox id="txtSequence" runat="server" Width="60px">0</asp:TextBox>
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtSequence" ValidationExpression="\d+" ErrorMessage="排序号须为数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>浏览次数</td><td><asp:TextBox id="txtBorwsenum" runat="server" Width="60px">0</asp:TextBox>
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtBorwsenum" ValidationExpression="\d+" ErrorMessage="浏览次数须为数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>需要审核</td><td><asp:RadioButtonList id="rblNeedautit" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>是否显示</td><td><asp:RadioButtonList id="rblDeleteflag" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">显示</asp:ListItem><asp:ListItem Value="0">不显示</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>栏目类别</td><td><input type="radio" id="Radio1" name="rblKind" value="1" runat="server" onclick="showById('ddlownerdtid', false)">区级栏目
		<input type="radio" id="Radio2" name="rblKind" value="2" runat="server" onclick="showById('ddlownerdtid', true)">部门栏目
		<asp:DropDownList id="ddlownerdtid" runat="server"></asp:DropDownList></td></tr>
	<tr><td>扩展值</td><td><asp:TextBox id="txtextendvalue1" runat="server" Width="200px"></asp:TextBox><span id="spanExtendList" style="display:none"><asp:RadioButtonList id="rblextendvalue1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></span>
		<asp:TextBox id="TextBox1" runat="server" Width="200px" style="display:none"></asp:TextBox></td></tr>
	<tr><td>扩展说明</td><td><asp:TextBox id="txtExtendmemo1" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>内容</td><td><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="10" Columns="80"></asp:TextBox></td></tr>
</table>
<asp:Button id="success" runat="server" Text="保存"></asp:Button>
<input type="button" value="返回" onclick="location='proclaimList.aspx'">
</form>
</body></html>
