<%@ Page language="c#" Codebehind="DocumentEdit.aspx.cs" AutoEventWireup="false" Inherits="Admin.Document.DocumentEdit" EnableEventValidation="false" %>
<%-- Page Admin.Document.DocumentEdit: 修改政府文件. --%>
<html><head><meta charset="utf-8"><title>修改政府文件</title><script src="../js/common.js"></script>
<script>
// After a column is chosen: load the models of that column into ddlmodel (WebUI.Common.AjaxMethod.ddlmodel).
function test(value, text){
	WebUI.Common.AjaxMethod.ddlmodel(parseInt(value, 10), function(res){
		var ddl = document.getElementById('ddlmodel');
		ddl.options.length = 0;
		if(res.error){ alert(res.error.Message); return; }
		var rows = res.value.Tables[0].Rows;
		for(var i = 0; i < rows.length; i++) ddl.options[ddl.options.length] = new Option(rows[i].tm_name, rows[i].tm_id);
		modelChanged();
	});
}
// The chosen model goes back in txtselect.
function modelChanged(){
	var ddl = document.getElementById('ddlmodel');
	document.getElementById('txtselect').value = ddl.selectedIndex >= 0 ? ddl.options[ddl.selectedIndex].value : '';
}
function add(){ if(document.getElementById('ddlmodel').options.length > 0) modelChanged(); }
</script>
</head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<h3>修改政府文件</h3>
<table border="1" cellpadding="4">
	<tr><td>标题</td><td><asp:TextBox id="txtnmae" runat="server" Width="400px"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtnmae" ErrorMessage="请输入标题" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>副标题</td><td><asp:TextBox id="txtiepubtitle" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>文号</td><td><asp:TextBox id="txtievalue" runat="server" Width="200px"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtievalue" ErrorMessage="请输入文号" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>所属栏目</td><td><bbsel:SelectButton id="SelectTiele" runat="server" DialogUrl="../GovMsg/selecttitle.aspx" Readonly="True" Width="250px"></bbsel:SelectButton>
		<asp:DropDownList id="ddlmodel" runat="server" onchange="modelChanged()"></asp:DropDownList>
		<asp:TextBox id="txtselect" runat="server" style="display:none"></asp:TextBox></td></tr>
	<tr><td>发布部门</td><td><bbsel:SelectButton id="SelectDept" runat="server" DialogUrl="../ProceedingManager/AllDeptCentralismTree.aspx" Readonly="True" Width="250px"></bbsel:SelectButton>
		<asp:TextBox id="txtDeptId" runat="server" Width="200px" Visible="False"></asp:TextBox></td></tr>
	<tr><td>关键字</td><td><asp:TextBox id="txtkey" runat="server" Width="300px"></asp:TextBox>
		<asp:RadioButtonList id="rblKey" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">与</asp:ListItem><asp:ListItem Value="2">或</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>发布日期</td><td><bbtime:DatePicker id="DPdate" runat="server"></bbtime:DatePicker>
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="DPdate" ErrorMessage="请选择发布日期" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>来源</td><td><asp:TextBox id="txtSource" runat="server" Width="300px"></asp:TextBox></td></tr>
	<tr><td>排序号</td><td><asp:TextBox id="txtSequence" runat="server" Width="60px">0</asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="txtSequence" ErrorMessage="请输入排序号" Display="Dynamic"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtSequence" ValidationExpression="\d+" ErrorMessage="排序号须为数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>浏览次数</td><td><asp:TextBox id="txtBorwsenum" runat="server" Width="60px">0</asp:TextBox>
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtBorwsenum" ValidationExpression="\d+" ErrorMessage="浏览次数须为数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>内容</td><td><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="12" Columns="80"></asp:TextBox></td></tr>
	<tr><td>已有附件</td><td><asp:Repeater id="rpList" runat="server"><ItemTemplate>
		<%# DataBinder.Eval(Container.DataItem, "No") %>. <a href='../ShowFile/DownLoadFile.aspx?isDownLoad=1&amp;id=<%# DataBinder.Eval(Container.DataItem, "IA_ID") %>'><%# DataBinder.Eval(Container.DataItem, "IA_NAME") %></a>
		(<%# DataBinder.Eval(Container.DataItem, "Type") %>) <asp:CheckBox id="del" runat="server" Text="删除"></asp:CheckBox>
		<input type="hidden" id="IA_ID" runat="server" value='<%# DataBinder.Eval(Container.DataItem, "IA_ID") %>'><br>
	</ItemTemplate></asp:Repeater></td></tr>
	<tr><td>上传附件</td><td><bbup:MultiFileUpload id="MultiFileUpload1" runat="server"></bbup:MultiFileUpload></td></tr>
</table>
<asp:DropDownList id="ddllDept" runat="server" Visible="False"></asp:DropDownList>
<asp:Button id="success" runat="server" Text="保存"></asp:Button>
<input type="button" value="返回" onclick="location='DocumentList.aspx'">
</form>
</body></html>
