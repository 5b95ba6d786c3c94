<%@ Page language="c#" Codebehind="InfoMgr.aspx.cs" AutoEventWireup="false" Inherits="Admin.infoopen.infoMgr" %>
<%-- Page Admin.infoopen.infoMgr: 公开信息管理. --%>
<html><head><meta charset="utf-8"><title>公开信息管理</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<table border="0" cellpadding="0" cellspacing="0" width="100%">
<tr><td width="240" valign="top"><iframe name="left" src="infoTree.aspx" width="240" height="560" frameborder="1"></iframe></td>
<td valign="top"><iframe name="right" src="InfoList.aspx?_ID=-1" width="100%" height="560" frameborder="1"></iframe></td></tr>
</table>
</form>
</body></html>
