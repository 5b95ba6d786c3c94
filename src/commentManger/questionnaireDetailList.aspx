<%@ Page language="c#" Codebehind="questionnaireDetailList.aspx.cs" AutoEventWireup="false" Inherits="Admin.commentManger.questionnaireDetailList" %>
<%-- Page Admin.commentManger.questionnaireDetailList: 问卷问题列表. --%>
<html><head><meta charset="utf-8"><title>问卷问题列表</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>问卷问题列表</h3>
<input type="hidden" id="Subject_ID" runat="server"/>
<input type="hidden" id="Subject_Name" runat="server"/>
<div>
	<asp:ImageButton id="VoteAdd" runat="server" AlternateText="新增问题" CausesValidation="false"/>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/>
	<asp:ImageButton id="VoteDelete" runat="server" AlternateText="删除" CausesValidation="false"/>
	<asp:ImageButton id="sortVote" runat="server" AlternateText="保存排序"/>
	<a href="questionnaireList.aspx">返回问卷列表</a>
</div>
<asp:DataGrid id="grdVote" runat="server" AutoGenerateColumns="false" DataKeyField="VT_ID" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="VT_ID" HeaderText="编号"/>
		<asp:BoundColumn DataField="VT_CONTENT" HeaderText="问题"/>
		<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"/></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="排序号"><ItemTemplate><asp:TextBox id="txtQN_SEQUENCE" runat="server" Width="40px" Text='<%# DataBinder.Eval(Container.DataItem, "VT_SEQUENCE") %>'/></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">该问卷暂无问题</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
<asp:Label id="lbMessage" runat="server" EnableViewState="false"/>
</form>
</body></html>
