<%@ Page language="c#" Codebehind="CreateSubWebHtml.cs" AutoEventWireup="false" Inherits="Admin.SubWebGenerate.CreateSubWebHtml" %>
<%-- Page Admin.SubWebGenerate.CreateSubWebHtml: 子站点静态页生成. --%>
<html><head><meta charset="utf-8"><title>子站点静态页生成</title><script src="../js/common.js"></script>
<script>
function CheckSubwebsite(){
	if(document.getElementById('SelectBtn_subwebsite_v').value==''){ alert('请选择要生成的子站点！'); return false; }
	return true;
}
function CheckSubject(){
	if(document.getElementById('Selectbtn_subject_v').value==''){ alert('请选择要生成的栏目！'); return false; }
	return true;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>子站点静态页生成</h3>
<table border="1" cellspacing="0" cellpadding="4">
	<tr><td>按子站点生成</td>
		<td><bbsel:SelectButton id="SelectBtn_subwebsite" runat="server" DialogUrl="../SujectSubWebSiteMap.aspx" Readonly="True" Width="300px"></bbsel:SelectButton>
		<asp:CheckBox id="cbx_all" runat="server" Text="全部重新生成"></asp:CheckBox>
		<asp:Button id="btnStart" runat="server" Text="开始生成"></asp:Button></td></tr>
	<tr><td>按栏目生成</td>
		<td><bbsel:SelectButton id="Selectbtn_subject" runat="server" DialogUrl="../admin/SubjectMrg/SujectSubWebSiteBySubJect.aspx" Readonly="True" Width="300px"></bbsel:SelectButton>
		<asp:CheckBox id="cbx_subject" runat="server" Text="全部重新生成"></asp:CheckBox>
		<asp:Button id="btnOnlyOne" runat="server" Text="开始生成"></asp:Button></td></tr>
</table>
</form>
</body></html>
