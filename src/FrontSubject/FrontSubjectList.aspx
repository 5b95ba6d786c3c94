<%@ Page language="c#" Codebehind="FrontSubjectList.aspx.cs" AutoEventWireup="false" Inherits="Admin.FrontSubject.FrontSubjectList" %>
<%-- Page Admin.FrontSubject.FrontSubjectList: 前台栏目列表. --%>
<html><head><meta charset="utf-8"><title>前台栏目列表</title><script src="../js/common.js"></script>
<script>
function del() { return confirm('确定删除选中的栏目吗？'); }
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="Subject_Name" runat="server">
<table width="100%">
<tr><td>
<asp:ImageButton id="butAdd" runat="server" AlternateText="新增"></asp:ImageButton>
<asp:ImageButton id="ImageButton2" runat="server" AlternateText="排序"></asp:ImageButton>
<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True"></asp:CheckBox>
</td></tr>
<tr><td>
<asp:DataGrid id="grdBusLine" runat="server" Width="100%" AutoGenerateColumns="False" DataKeyField="id" BorderWidth="1" CellPadding="3">
<Columns>
<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="序号"><ItemTemplate><asp:Label id="labXuhao" runat="server"></asp:Label></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="栏目名称"><ItemTemplate><%# HttpUtility.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "SubjectName"))) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="flag" HeaderText="标志"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="40" Text='<%# DataBinder.Eval(Container.DataItem, "Sequence") %>'></asp:TextBox></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">没有记录。</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
</td></tr>
</table>
</form>
</body></html>
