<%@ Page language="c#" Codebehind="Negotiate.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoOpen.PublicApplyDetail" %>
<%-- Page Admin.InfoOpen.PublicApplyDetail: 申请详细信息. --%>
<html><head><meta charset="utf-8"><title>申请详细信息</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="CategoryId" runat="server"/>
<h3>政府信息公开申请</h3>
<asp:Panel id="plPerson" runat="server">
<table border="1" cellpadding="3" cellspacing="0" width="100%">
<tr><th colspan="4" align="left">公民</th></tr>
<tr><td width="15%">姓名</td><td width="35%"><asp:Label id="lblCI_Name" runat="server"/></td><td width="15%">工作单位</td><td><asp:Label id="lblCI_Unit" runat="server"/></td></tr>
<tr><td>证件名称</td><td><asp:Label id="lblCI_Card" runat="server"/></td><td>证件号码</td><td><asp:Label id="lblCI_CardID" runat="server"/></td></tr>
<tr><td>通信地址</td><td><asp:Label id="lblCI_Address" runat="server"/></td><td>邮政编码</td><td><asp:Label id="lblCI_PostalCode" runat="server"/></td></tr>
<tr><td>联系电话</td><td><asp:Label id="lblCI_Phone" runat="server"/></td><td>传真</td><td><asp:Label id="lblCI_Fax" runat="server"/></td></tr>
<tr><td>电子邮箱</td><td colspan="3"><asp:Label id="lblCI_Email" runat="server"/></td></tr>
</table>
</asp:Panel>
<asp:Panel id="plArtificialPerson" runat="server">
<table border="1" cellpadding="3" cellspacing="0" width="100%">
<tr><th colspan="4" align="left">法人或其他组织</th></tr>
<tr><td width="15%">名称</td><td width="35%"><asp:Label id="lblCO_Name" runat="server"/></td><td width="15%">组织机构代码</td><td><asp:Label id="lblCO_Code" runat="server"/></td></tr>
<tr><td>法人代表</td><td><asp:Label id="lblCO_ArtificialPerson" runat="server"/></td><td>联系人姓名</td><td><asp:Label id="lblCO_LinkManName" runat="server"/></td></tr>
<tr><td>联系电话</td><td><asp:Label id="lblCO_LinkPhone" runat="server"/></td><td>传真</td><td><asp:Label id="lblCO_Fax" runat="server"/></td></tr>
<tr><td>联系地址</td><td><asp:Label id="lblCO_LinkAddr" runat="server"/></td><td>电子邮箱</td><td><asp:Label id="lblCO_Email" runat="server"/></td></tr>
</table>
</asp:Panel>
<table border="1" cellpadding="3" cellspacing="0" width="100%">
<tr><td width="15%">申请时间</td><td><asp:Label id="lblCreateTime" runat="server"/></td></tr>
<tr><td>所需信息的内容描述</td><td><asp:TextBox id="tbContentDepict" runat="server" TextMode="MultiLine" Rows="5" Columns="70" ReadOnly="true"/></td></tr>
<tr><td>所需信息的用途</td><td><asp:TextBox id="tbPurpose" runat="server" TextMode="MultiLine" Rows="3" Columns="70" ReadOnly="true"/></td></tr>
<tr><td>提供方式</td><td><asp:Label id="lblOfferMode" runat="server"/></td></tr>
<tr><td>获取信息方式</td><td><asp:Label id="lblGetInfoMode" runat="server"/></td></tr>
</table>
<p><input type="button" value="返回" onclick="history.back()"/></p>
</form>
</body></html>
