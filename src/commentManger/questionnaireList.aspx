<%@ Page language="c#" Codebehind="questionnaireList.aspx.cs" AutoEventWireup="false" Inherits="Admin.commentManger.questionnaireList" %>
<%-- Page Admin.commentManger.questionnaireList: 问卷列表. --%>
<html><head><meta charset="utf-8"><title>问卷列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>问卷列表</h3>
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<div>
	<asp:ImageButton id="AdInfoAdd" runat="server" AlternateText="新增问卷" CausesValidation="false"/>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" CausesValidation="false"/>
	<asp:ImageButton id="sortQuestion" runat="server" AlternateText="保存排序"/>
</div>
<asp:DataGrid id="grdQuestion" runat="server" AutoGenerateColumns="false" DataKeyField="QN_ID" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="QN_NAME" HeaderText="问卷名称"/>
		<asp:BoundColumn DataField="QN_CODE" HeaderText="问卷代码"/>
		<asp:TemplateColumn HeaderText="发布"><ItemTemplate><%# Checkqn_public(Convert.ToString(DataBinder.Eval(Container.DataItem, "QN_PUBFLAG"))) %></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="QN_STARTTIME" HeaderText="开始时间" DataFormatString="{0:yyyy-MM-dd}"/>
		<asp:BoundColumn DataField="QN_ENDTIME" HeaderText="结束时间" DataFormatString="{0:yyyy-MM-dd}"/>
		<asp:TemplateColumn HeaderText="问题"><ItemTemplate><a href='questionnaireDetailList.aspx?qn_id=<%# DataBinder.Eval(Container.DataItem, "QN_ID") %>'>问题管理</a></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="排序号"><ItemTemplate><asp:TextBox id="txtQN_SEQUENCE" runat="server" Width="40px" Text='<%# DataBinder.Eval(Container.DataItem, "QN_SEQUENCE") %>'/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="预览"><ItemTemplate><img id="ViewButton" runat="server" alt="预览"/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无问卷</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
<asp:Label id="lbMessage" runat="server" EnableViewState="false"/>
</form>
</body></html>
