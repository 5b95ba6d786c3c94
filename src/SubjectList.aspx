<%@ Page language="c#" Codebehind="SubjectList.aspx.cs" AutoEventWireup="false" Inherits="Admin.SubjectList" %>
<%-- Page Admin.SubjectList: 栏目列表. --%>
<html><head><meta charset="utf-8"><title>栏目列表</title><script src="js/common.js"></script>
<script>
function del() { return confirm('确定删除选中的栏目吗？'); }
function addSubject() { location.href = 'Subject.aspx?type=1&Subject_ID=' + encodeURIComponent(document.getElementById('Subject_ID').value) + '&retPath=' + encodeURIComponent(location.pathname + location.search); return false; }
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="ST_ID" runat="server">
<table width="100%">
<tr><td>
<a href="#" onclick="return addSubject();">新增下级栏目</a>
<img id="BtnOrder" runat="server" alt="" style="display:none">
<asp:ImageButton id="SubjectSequence" runat="server" AlternateText="保存排序"></asp:ImageButton>
<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"></asp:ImageButton>
<asp:ImageButton id="ModuleSequence" runat="server" Visible="False"></asp:ImageButton>
<asp:ImageButton id="ModuleDelete" runat="server" Visible="False"></asp:ImageButton>
<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True"></asp:CheckBox>
</td></tr>
<tr><td>
<asp:DataGrid id="DataGrid1" runat="server" Width="100%" AutoGenerateColumns="False" DataKeyField="ID" BorderWidth="1" CellPadding="3">
<Columns>
<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="ID" HeaderText="编号"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="栏目名称"><ItemTemplate><a href='SubjectList.aspx?Subject_ID=<%# DataBinder.Eval(Container.DataItem, "ID") %>'><%# HttpUtility.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "NAME"))) %></a></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="代码"><ItemTemplate><%# HttpUtility.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "CODE"))) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:TextBox id="TXT_SEQUENCE" runat="server" Width="40" Text='<%# DataBinder.Eval(Container.DataItem, "SEQUENCE") %>'></asp:TextBox></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">没有下级栏目。</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
</td></tr>
</table>
</form>
</body></html>
