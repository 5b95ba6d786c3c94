<%@ Page language="c#" Codebehind="SubscibeMessage.aspx.cs" AutoEventWireup="false" Inherits="Admin.SubscibeManage.SubscibeMessage" %>
<%-- Page Admin.SubscibeManage.SubscibeMessage: 订阅栏目. --%>
<html><head><meta charset="utf-8"><title>订阅栏目</title><script src="../js/common.js"></script>
<script>
function del(){ return confirm('确定取消所选栏目的订阅吗？'); }
// 选中的栏目设为可订阅（页面以 ids 参数接收）
function bookSubjects(){
	var v = document.getElementById('txtSubjectIDs_v').value;
	if(v == ''){ alert('请先选择栏目！'); return false; }
	location.href = 'SubscibeMessage.aspx?ids=' + encodeURIComponent(v);
	return false;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<h3>订阅栏目</h3>
<div>
	栏目 <bbsel:SelectButton id="txtSubjectIDs" runat="server" DialogUrl="../SubjectMap.aspx" />
	<asp:ImageButton id="imbSubject" runat="server" AlternateText="设为可订阅" ToolTip="设为可订阅" OnClientClick="return bookSubjects();" />
	<asp:ImageButton id="SubjectSequence" runat="server" AlternateText="保存排序" ToolTip="保存排序" />
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="取消订阅" ToolTip="取消订阅" />
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true" />
</div>
<asp:DataGrid id="grdSubscibe" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="栏目（信息管理）">
			<ItemTemplate><asp:HyperLink id="Subjectid" runat="server" /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="栏目编号（栏目管理）">
			<ItemTemplate><asp:HyperLink id="HyperLinkURL" runat="server" /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="排序">
			<ItemTemplate><asp:TextBox id="TXT_SEQUENCE" runat="server" Width="50" /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="编辑">
			<ItemTemplate><img id="EditButton" runat="server" alt="编辑"></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">还没有可订阅的栏目。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
