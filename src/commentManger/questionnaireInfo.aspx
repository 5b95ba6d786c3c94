<%@ Page language="c#" Codebehind="questionnaireInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.commentManger.questionnaireInfo" %>
<%-- Page Admin.commentManger.questionnaireInfo: 问卷信息. --%>
<html><head><meta charset="utf-8"><title>问卷信息</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>问卷信息</h3>
<table border="1" cellpadding="3" cellspacing="0">
	<tr><td>问卷名称</td><td><input type="text" id="txtQN_NAME" runat="server" size="50"/>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtQN_NAME" ErrorMessage="请输入问卷名称" Display="Dynamic">*请输入问卷名称</asp:RequiredFieldValidator></td></tr>
	<tr><td>问卷代码</td><td><input type="text" id="txtQN_CODE" runat="server"/>
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="txtQN_CODE" ErrorMessage="请输入问卷代码" Display="Dynamic">*请输入问卷代码</asp:RequiredFieldValidator></td></tr>
	<tr><td>排序号</td><td><input type="text" id="txtQN_SEQUENCE" runat="server" size="6"/>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtQN_SEQUENCE" ErrorMessage="请输入排序号" Display="Dynamic">*请输入排序号</asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtQN_SEQUENCE" ValidationExpression="\d+" ErrorMessage="排序号必须为数字" Display="Dynamic">*排序号必须为数字</asp:RegularExpressionValidator></td></tr>
	<tr><td>开始时间</td><td><bbtime:DateTimePicker id="StartTime" runat="server"/></td></tr>
	<tr><td>结束时间</td><td><bbtime:DateTimePicker id="EndTime" runat="server"/></td></tr>
	<tr><td>是否发布</td><td><asp:RadioButtonList id="rblQN_PUBFLAG" runat="server" RepeatDirection="Horizontal">
		<asp:ListItem Value="1">发布</asp:ListItem><asp:ListItem Value="0" Selected="True">不发布</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>同一IP只能投一次</td><td><asp:RadioButtonList id="rdlQN_IPPUBFLAC" runat="server" RepeatDirection="Horizontal">
		<asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>问卷说明</td><td><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="5" Columns="60"/></td></tr>
</table>
<input type="submit" id="Save" runat="server" value="保存"/>
<asp:Button id="DeleteBtn" runat="server" Text="删除"/>
<input type="button" value="返回" onclick="location='questionnaireList.aspx'"/>
<asp:Label id="Messages" runat="server" EnableViewState="false"/>
</form>
</body></html>
