<%@ Page language="c#" Codebehind="companyList.aspx.cs" AutoEventWireup="false" Inherits="Admin.CompanyInfoManager.companyList" %>
<%-- Page Admin.CompanyInfoManager.companyList: 企业列表. --%>
<html><head><meta charset="utf-8"><title>企业列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<input type="hidden" id="audit_status" runat="server"/>
<iewc:TabStrip id="TabStrip1" runat="server"/>
<p><a href="companyInfo.aspx?type=add">新增企业</a>
<asp:ImageButton id="SortSEQUENCE" runat="server" AlternateText="保存排序"/>
<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/>
<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"/></p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="companyName" HeaderText="企业名称"/>
		<asp:BoundColumn DataField="account" HeaderText="帐号"/>
		<asp:BoundColumn DataField="linkMan" HeaderText="联系人"/>
		<asp:BoundColumn DataField="linkTel" HeaderText="联系电话"/>
		<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="40" Text='<%# DataBinder.Eval(Container.DataItem, "sequence") %>'/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="编辑/审核"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无信息</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
