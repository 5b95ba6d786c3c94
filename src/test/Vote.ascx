<%@ Control language="c#" Codebehind="Vote.ascx.cs" AutoEventWireup="false" Inherits="Admin.test.Vote" %>
<%-- User control Admin.test.Vote: a questionnaire with its questions and options to vote on. --%>
<div>
<b><%= Server.HtmlEncode(QNNAME) %></b>
<asp:DataGrid id="grdQuestion" runat="server" AutoGenerateColumns="false" ShowHeader="false" BorderWidth="0" CellPadding="2">
	<Columns>
		<asp:TemplateColumn><ItemTemplate>
			<asp:Label id="lbVt_Id" runat="server" style="display:none" Text='<%# DataBinder.Eval(Container.DataItem, "VT_ID") %>'/>
			<%# Server.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "VT_CONTENT"))) %>
			<asp:RadioButtonList id="rblVT_LISTCONTENT" runat="server" RepeatDirection="Vertical"/>
		</ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:ImageButton id="ImageButton1" runat="server" AlternateText="投票"/>
<a href='questionnaireResult.aspx?QN_ID=<%= QNID %>&qn_name=<%= Server.UrlEncode(QNNAME) %>' target="_blank"><asp:Image id="Image1" runat="server" AlternateText="查看结果"/></a>
</div>
