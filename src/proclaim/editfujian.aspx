<%@ Page language="c#" Codebehind="editfujian.aspx.cs" AutoEventWireup="false" Inherits="Admin.proclaim.editfujian" %>
<%-- Page Admin.proclaim.editfujian: 修改附件. --%>
<html><head><meta charset="utf-8"><title>修改附件</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<h3>修改附件</h3>
<table border="1" cellpadding="4">
	<tr><td>标题</td><td><asp:TextBox id="txtTitle" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>来源</td><td><asp:TextBox id="txtSource" runat="server" Width="300px"></asp:TextBox></td></tr>
	<tr><td>已有附件</td><td><asp:Repeater id="rpList" runat="server"><ItemTemplate>
		<%# DataBinder.Eval(Container.DataItem, "No") %>. <a href='../ShowFile/DownLoadFile.aspx?isDownLoad=1&amp;id=<%# DataBinder.Eval(Container.DataItem, "IA_ID") %>'><%# DataBinder.Eval(Container.DataItem, "IA_NAME") %></a>
		(<%# DataBinder.Eval(Container.DataItem, "Type") %>) <asp:CheckBox id="del" runat="server" Text="删除"></asp:CheckBox>
		<input type="hidden" id="IA_ID" runat="server" value='<%# DataBinder.Eval(Container.DataItem, "IA_ID") %>'><br>
	</ItemTemplate></asp:Repeater></td></tr>
	<tr><td>上传附件</td><td id="TD1" runat="server"><bbup:MultiFileUpload id="MultiFileUpload1" runat="server"></bbup:MultiFileUpload></td></tr>
</table>
<input type="hidden" id="SHOW_TYPE" runat="server">
<asp:Button id="success" runat="server" Text="保存"></asp:Button>
<input type="button" value="返回" onclick="history.back()">
</form>
</body></html>
