<%@ Page language="c#" Codebehind="ErrorList.aspx.cs" AutoEventWireup="false" Inherits="Admin.siteManage.ErrorList" %>
<%-- Page Admin.siteManage.ErrorList: 错误链接. --%>
<html><head><meta charset="utf-8"><title>错误链接</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Subject_ID" runat="server"/>
<p>未注册成功的页面 <asp:Button id="Button1" runat="server" Text="注册失败的全部重新注册"/></p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="um_id" Width="100%" BorderWidth="1" CellPadding="3">
	<HeaderStyle Font-Bold="true"/>
	<Columns>
		<asp:BoundColumn DataField="HtmlPath" HeaderText="页面地址"/>
		<asp:BoundColumn DataField="state" HeaderText="状态"/>
		<asp:BoundColumn DataField="createtime" HeaderText="生成时间" DataFormatString="{0:yyyy-MM-dd HH:mm}"/>
		<asp:TemplateColumn HeaderText="操作"><ItemTemplate><asp:LinkButton id="lbReg" runat="server" CommandName="zc" Visible="false">重新注册</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Visible="false">暂无信息</asp:Label>
<bb:TPager id="TPager1" runat="server"/>
</form>
</body></html>
