<%@ Page language="c#" Codebehind="ModuleList.aspx.cs" AutoEventWireup="false" Inherits="Admin.ModuleList" %>
<%-- Page Admin.ModuleList: 模块列表. --%>
<html><head><meta charset="utf-8"><title>模块列表</title><script src="js/common.js"></script>
<script>
function del() { return confirm('确定删除选中的模块吗？（有下级模块的不删除）'); }
function addModule() { location.href = 'Module_Modify.aspx?ST_ID=' + encodeURIComponent(document.getElementById('ST_ID').value); return false; }
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="ST_ID" runat="server">
<table width="100%">
<tr><td>
<a href="#" onclick="return addModule();">新增模块</a>
<img id="BtnOrder" runat="server" alt="" style="display:none">
<asp:ImageButton id="ModuleSequence" runat="server" AlternateText="保存排序"></asp:ImageButton>
<asp:ImageButton id="ModuleDelete" runat="server" AlternateText="删除" OnClientClick="return del();"></asp:ImageButton>
<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="True"></asp:CheckBox>
</td></tr>
<tr><td>
<asp:DataGrid id="DataGrid1" runat="server" Width="100%" AutoGenerateColumns="False" DataKeyField="ST_ID" BorderWidth="1" CellPadding="3">
<Columns>
<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="ST_ID" HeaderText="编号"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="模块名称"><ItemTemplate><a href='ModuleList.aspx?ST_ID=<%# DataBinder.Eval(Container.DataItem, "ST_ID") %>'><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "ST_NAME").ToString()) %></a></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="代码"><ItemTemplate><%# HttpUtility.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "ST_CODE"))) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="地址"><ItemTemplate><%# HttpUtility.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "ST_URL"))) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:TextBox id="TXT_ST_SEQUENCE" runat="server" Width="40" Text='<%# DataBinder.Eval(Container.DataItem, "ST_SEQUENCE") %>'></asp:TextBox></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="False">没有下级模块。</asp:Label>
<bb:TPager id="TPager1" runat="server"></bb:TPager>
</td></tr>
</table>
</form>
</body></html>
