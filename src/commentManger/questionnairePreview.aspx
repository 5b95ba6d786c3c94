<%@ Page language="c#" Codebehind="questionnairePreview.aspx.cs" AutoEventWireup="false" Inherits="Admin.commentManger.questionnairePreview" %>
<%-- Page Admin.commentManger.questionnairePreview: 问卷预览. --%>
<html><head><meta charset="utf-8"><title>问卷预览</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>问卷预览：<asp:Label id="lbQnName" runat="server"/></h3>
<asp:DataGrid id="grdQuestion" runat="server" AutoGenerateColumns="false" ShowHeader="false" Width="100%" BorderWidth="1" CellPadding="4">
	<Columns>
		<asp:TemplateColumn><ItemTemplate>
			<asp:Label id="lbVt_Id" runat="server" style="display:none" Text='<%# DataBinder.Eval(Container.DataItem, "VT_ID") %>'/>
			<b><%# counts++ %>. <%# Server.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "VT_CONTENT"))) %></b>
			<asp:RadioButtonList id="rblVT_LISTCONTENT" runat="server" RepeatDirection="Vertical"/>
		</ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="VoteMessages" runat="server" ForeColor="Red"/>
<div>
	<input type="button" id="BtnAdd" runat="server" value="投票"/>
	<input type="button" id="Look" runat="server" value="查看结果"/>
	<input type="button" id="Back" runat="server" value="返回"/>
	<asp:Button id="Button5" runat="server" Text="刷新" Visible="false"/>
</div>
<asp:Label id="Messages" runat="server" EnableViewState="false"/>
</form>
</body></html>
