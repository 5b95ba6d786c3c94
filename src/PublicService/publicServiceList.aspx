<%@ Page language="c#" Codebehind="publicServiceList.aspx.cs" AutoEventWireup="false" Inherits="Admin.PublicService.publicServiceList" %>
<%-- Page Admin.PublicService.publicServiceList: 公众服务. --%>
<html><head><meta charset="utf-8"><title>公众服务</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<p>名称 <input type="text" id="txtSearch" value="<%= Server.HtmlEncode(Request.QueryString["Search"] == null ? "" : Request.QueryString["Search"]) %>"/>
<input type="button" value="查询" onclick="location.href='publicServiceList.aspx?Search='+encodeURIComponent(document.getElementById('txtSearch').value)"/>
<asp:ImageButton id="butAdd" runat="server" AlternateText="新增"/>
<asp:ImageButton id="ImageButton2" runat="server" AlternateText="保存排序"/>
<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/>
<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除"/></p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="TI_ID" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="TI_NAME" HeaderText="名称"/>
		<asp:BoundColumn DataField="TI_PUBLISHDEPT" HeaderText="发布部门"/>
		<asp:BoundColumn DataField="TI_PUBLISHTIME" HeaderText="发布时间"/>
		<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:TextBox id="txtSequence" runat="server" Width="40" Text='<%# DataBinder.Eval(Container.DataItem, "TI_SEQUENCE") %>'/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="附件/实施情况"><ItemTemplate><asp:Label id="fujian" runat="server" Visible="false">附件</asp:Label> <asp:Label id="qingkuang" runat="server" Visible="false">实施情况</asp:Label></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无信息</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
