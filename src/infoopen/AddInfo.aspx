<%@ Page language="c#" Codebehind="AddInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.infoopen.AddInfo" %>
<%-- Page Admin.infoopen.AddInfo: 信息公开数据字典. --%>
<html><head><meta charset="utf-8"><title>信息公开数据字典</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="Parentid_ID" runat="server"/>
<h3>信息公开数据字典</h3>
<table border="0" cellpadding="3">
<tr><td>上级</td><td><asp:TextBox id="txtParent" runat="server" ReadOnly="true"/></td></tr>
<tr><td>名称*</td><td><asp:TextBox id="txtName" runat="server" Columns="40"/>
 <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入名称" Display="Dynamic"/></td></tr>
<tr><td>代码*</td><td><asp:TextBox id="txtCode" runat="server"/>
 <asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtCode" ErrorMessage="请输入代码" Display="Dynamic"/></td></tr>
<tr><td>目录编码</td><td><asp:TextBox id="txtListCode" runat="server"/></td></tr>
<tr><td>类型</td><td><asp:TextBox id="txtType" runat="server"/></td></tr>
<tr><td>排序*</td><td><asp:TextBox id="txtSequence" runat="server" Text="0" Columns="6"/>
 <asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="txtSequence" ErrorMessage="请输入排序号" Display="Dynamic"/>
 <asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtSequence" ValidationExpression="^-?\d+$" ErrorMessage="排序号必须是整数" Display="Dynamic"/></td></tr>
</table>
<p><asp:Button id="bntOK" runat="server" Text="保存"/> <input type="button" value="返回" onclick="history.back()"/></p>
</form>
</body></html>
