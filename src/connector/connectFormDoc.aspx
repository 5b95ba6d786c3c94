<%@ Page language="c#" Codebehind="connectFormDoc.aspx.cs" AutoEventWireup="false" Inherits="Admin.connector.connectFormDoc" EnableViewState="false" %>
<%-- Page Admin.connector.connectFormDoc: 运行管理工作联系表. --%>
<html><head><meta charset="<%= Response.ContentEncoding.WebName %>"><title>运行管理工作联系表</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Repeater id="Repeater1" runat="server">
	<ItemTemplate>
<h3 style="text-align:center">区政府门户网运行管理工作联系表</h3>
<table border="1" cellpadding="3" cellspacing="0" width="100%">
	<tr><td width="160">部门</td><td><asp:Label id="labdeptname" runat="server" /></td><td width="80">日期</td><td><asp:Label id="labDateTime" runat="server" /></td></tr>
	<tr><td>联系人</td><td colspan="3">
		<asp:DataGrid id="dgconnector" runat="server" AutoGenerateColumns="false" Width="100%" CellPadding="2" BorderWidth="1">
			<HeaderStyle Font-Bold="true" />
			<Columns>
				<asp:BoundColumn DataField="TC_CONNEV" HeaderText="类别" />
				<asp:BoundColumn DataField="TC_NAME" HeaderText="姓名" />
				<asp:BoundColumn DataField="TC_TEL" HeaderText="电话" />
				<asp:BoundColumn DataField="TC_MAIL" HeaderText="电子邮件" />
			</Columns>
		</asp:DataGrid></td></tr>
	<tr><td>领导分工</td><td colspan="3">
		<asp:DataList id="DataList1" runat="server">
			<ItemTemplate><%# DataBinder.Eval(Container.DataItem, "TITLE") %> <%# DataBinder.Eval(Container.DataItem, "SubTITLE") %></ItemTemplate>
		</asp:DataList></td></tr>
	<tr><td>网上公开行政审批事项</td><td><asp:Label id="wsgkxzspsx" runat="server" /></td><td>公共服务事项</td><td><asp:Label id="labpublic" runat="server" /></td></tr>
	<tr><td>便民服务事项</td><td><asp:Label id="labbianmin" runat="server" /></td><td>政府便民事项</td><td><asp:Label id="labGovBianmin" runat="server" /></td></tr>
	<tr><td>政府文件</td><td><asp:Label id="labgovfile" runat="server" /></td><td>法律法规</td><td><asp:Label id="labfalvfagui" runat="server" /></td></tr>
</table>
	</ItemTemplate>
	<SeparatorTemplate><br style="page-break-before:always"></SeparatorTemplate>
</asp:Repeater>
</form>
</body></html>
