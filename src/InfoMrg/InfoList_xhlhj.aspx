<%@ Page language="c#" Codebehind="InfoList_xhlhj.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoMrg.InfoList_xhlhj" %>
<%-- Page Admin.InfoMrg.InfoList_xhlhj: 信息列表. --%>
<html><head><meta charset="utf-8"><title>信息列表</title><script src="../js/common.js"></script>
<script>
function addInfo(){
	var id=document.getElementById('Subject_ID').value, nm=document.getElementById('Subject_Name').value;
	location.href='AddInfo_xhlhj.aspx?type=1&Subject_ID='+encodeURIComponent(id)+'&Subject_Name='+encodeURIComponent(nm);
	return false;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<h3>信息列表</h3>
<div id="divPublish" runat="server">
<a href="#" onclick="return addInfo();">发布信息</a>
</div>
<p><asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除所选"/>
 <asp:ImageButton id="SubjectSequence" runat="server" AlternateText="保存排序"/>
 <asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/>
 <asp:Button id="btnAdd" runat="server" Text="新增" Visible="false"/>
 <asp:Button id="btnDel" runat="server" Text="删除" Visible="false"/></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="contentID" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="TITLE" HeaderText="标题"/>
		<asp:BoundColumn DataField="StartTIME" HeaderText="发布时间" DataFormatString="{0:yyyy-MM-dd}"/>
		<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:TextBox id="TXT_SEQUENCE" runat="server" Columns="4" Text='<%# DataBinder.Eval(Container.DataItem, "SEQUENCE") %>'/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:DataGrid id="grdInfoList" runat="server" Visible="false"/>
<asp:Label id="Msg" runat="server" Visible="false">该栏目暂无信息</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
