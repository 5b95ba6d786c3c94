<%@ Page language="c#" Codebehind="product_list.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.CompanyInfoManager.productList" %>
<%-- Page Admin.admin.CompanyInfoManager.productList: 产品列表. --%>
<html><head><meta charset="utf-8"><title>产品列表</title><script src="../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="audit_status" runat="server"/>
<input type="hidden" id="SHOW_TYPE" runat="server"/>
<iewc:TabStrip id="TabStrip1" runat="server"/>
<p><asp:ImageButton id="SortSEQUENCE" runat="server" AlternateText="保存排序"/>
<asp:ImageButton id="ibtnCheck" runat="server" AlternateText="推荐"/>
<asp:ImageButton id="ibtnChencNo" runat="server" AlternateText="取消推荐"/>
<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/>
<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"/></p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="productName" HeaderText="产品名称"/>
		<asp:BoundColumn DataField="companyName" HeaderText="企业"/>
		<asp:BoundColumn DataField="type" HeaderText="类别"/>
		<asp:TemplateColumn HeaderText="推荐"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "isCheck").ToString() == "1" ? "是" : "否" %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="40" Text='<%# DataBinder.Eval(Container.DataItem, "Seq") %>'/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="审核"><ItemTemplate><img id="EditButton" runat="server" alt="审核"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无信息</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
