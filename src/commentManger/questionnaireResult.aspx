<%@ Page language="c#" Codebehind="questionnaireResult.aspx.cs" AutoEventWireup="false" Inherits="Admin.commentManger.questionnaireResult" %>
<%-- Page Admin.commentManger.questionnaireResult: 问卷结果. --%>
<html><head><meta charset="utf-8"><title>问卷结果</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>问卷结果：<asp:Label id="lbQnName" runat="server"/></h3>
<asp:DataGrid id="grdQuestion" runat="server" AutoGenerateColumns="false" ShowHeader="false" Width="100%" BorderWidth="1" CellPadding="4">
	<Columns>
		<asp:TemplateColumn><ItemTemplate>
			<asp:Label id="lbVt_Id" runat="server" style="display:none" Text='<%# DataBinder.Eval(Container.DataItem, "VT_ID") %>'/>
			<b><%# counts++ %>. <%# Server.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "VT_CONTENT"))) %></b>
			<asp:DataGrid id="grdVoteList" runat="server" AutoGenerateColumns="false" BorderWidth="1" CellPadding="3">
				<HeaderStyle Font-Bold="true"/>
				<Columns>
					<asp:BoundColumn DataField="VT_LISTCONTENT" HeaderText="选项"/>
					<asp:TemplateColumn HeaderText="票数"><ItemTemplate><%# GetVoteListCount(DataBinder.Eval(Container.DataItem, "VT_LISTID").ToString()) %></ItemTemplate></asp:TemplateColumn>
					<asp:TemplateColumn HeaderText="比例"><ItemTemplate><div style="width:80px;border:1px solid #999;display:inline-block"><div style='height:8px;background:#36c;width:<%# GetVoteListCountPic(Convert.ToDouble(GetVoteListCount(DataBinder.Eval(Container.DataItem, "VT_LISTID").ToString())), Convert.ToDouble(DataBinder.Eval(Container.DataItem, "VT_TOTAL"))) %>'></div></div>
						<%# GetVoteListCount(Convert.ToDouble(GetVoteListCount(DataBinder.Eval(Container.DataItem, "VT_LISTID").ToString())), Convert.ToDouble(DataBinder.Eval(Container.DataItem, "VT_TOTAL"))) %></ItemTemplate></asp:TemplateColumn>
				</Columns>
			</asp:DataGrid>
		</ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Button id="Button5" runat="server" Text="返回" OnClientClick="history.back();return false;"/>
</form>
</body></html>
