<%@ Page language="c#" Codebehind="ZTList.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.InfoMrg.ZTList" %>
<%-- Page Admin.admin.InfoMrg.ZTList: 选择. --%>
<html><head><meta charset="utf-8"><title>选择</title><script src="../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:RadioButtonList id="RadioButtonList1" runat="server"/>
<asp:CheckBoxList id="CBLWT" runat="server"/>
<p><asp:Button id="btnok" runat="server" Text="确定"/> <asp:Button id="btnExit" runat="server" Text="关闭"/></p>
</form>
</body></html>
