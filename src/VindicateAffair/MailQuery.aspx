<%@ Page language="c#" Codebehind="MailQuery.aspx.cs" AutoEventWireup="false" Inherits="Admin.VindicateAffair.MailQuery" %>
<%-- Page Admin.VindicateAffair.MailQuery: 信件查询结果. --%>
<html><head><meta charset="utf-8"><title>信件查询结果</title><script src="../js/common.js"></script>
<script>
function del(){ return confirm('确定删除选中的信件吗？'); }
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<div style="display:none">
	<bbtime:DatePicker id="dateFrom" runat="server" Visible="false" />
	<bbsel:SelectButton id="sbMailCategory" runat="server" Visible="false" />
	<asp:TextBox id="tbName" runat="server" Visible="false" />
	<asp:TextBox id="tbKey" runat="server" Visible="false" />
	<asp:TextBox id="tbStartTIME" runat="server" Visible="false" />
	<asp:TextBox id="tbEndTIME" runat="server" Visible="false" />
	<asp:Button id="btnOK" runat="server" Visible="false" />
	<asp:Button id="btnReset" runat="server" Visible="false" />
	<asp:ImageButton id="SubjectSequence" runat="server" Visible="false" />
</div>
<div>
	<input type="button" value="重新查询" onclick="location.href='MailQueryCondition.aspx'">
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" ToolTip="删除" />
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true" />
</div>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="true" />
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><input type="checkbox" id="IsSelected" runat="server"></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="标题">
			<ItemTemplate><a href='mailContent.aspx?ct_id=<%# DataBinder.Eval(Container.DataItem, "id") %>'><%# HttpUtility.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "title"))) %></a></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="name" HeaderText="来信人" />
		<asp:BoundColumn DataField="MailUser" HeaderText="信箱" />
		<asp:BoundColumn DataField="Dept" HeaderText="处理部门" />
		<asp:BoundColumn DataField="createTime" HeaderText="来信时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">没有符合条件的信件。</asp:Label>
<bb:TPager id="TPager1" runat="server" />
</form>
</body></html>
