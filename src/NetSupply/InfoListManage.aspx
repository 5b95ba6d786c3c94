<%@ Page language="c#" Codebehind="InfoListManage.cs" AutoEventWireup="false" Inherits="Admin.NetSupply.InfoListManage" %>
<%-- Page Admin.NetSupply.InfoListManage: 依申请公开申请表. --%>
<html><head><meta charset="utf-8"><title>依申请公开申请表</title><script src="../js/common.js"></script>
<script>
function showType(){
	var t = document.getElementById('hiType').value;
	showById('tbUser', t != '2');
	showById('tbCompany', t == '2');
}
</script></head>
<body onload="showType()">
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<input type="hidden" id="hiType" runat="server"/>
<asp:Label id="hide" runat="server" Visible="false"/>
<table id="tbUser" border="1" cellpadding="3" cellspacing="0" width="100%">
	<tr><th colspan="4">申请人（公民）</th></tr>
	<tr><td>姓名</td><td><asp:TextBox id="user_Name" runat="server"/></td><td>工作单位</td><td><asp:TextBox id="user_Company" runat="server"/></td></tr>
	<tr><td>证件名称</td><td><asp:TextBox id="user_CardName" runat="server"/></td><td>证件号码</td><td><asp:TextBox id="user_CardID" runat="server"/></td></tr>
	<tr><td>联系电话</td><td><asp:TextBox id="user_Tel" runat="server"/></td><td>邮政编码</td><td><asp:TextBox id="user_PostCode" runat="server"/></td></tr>
	<tr><td>电子邮箱</td><td><asp:TextBox id="user_mail" runat="server"/></td><td>传真</td><td><asp:TextBox id="user_Fax" runat="server"/></td></tr>
	<tr><td>联系地址</td><td colspan="3"><asp:TextBox id="user_Address" runat="server" Width="400"/></td></tr>
</table>
<table id="tbCompany" border="1" cellpadding="3" cellspacing="0" width="100%">
	<tr><th colspan="4">申请人（法人或其他组织）</th></tr>
	<tr><td>名称</td><td><asp:TextBox id="company_CompanyName" runat="server"/></td><td>组织机构代码</td><td><asp:TextBox id="company_OrgCode" runat="server"/></td></tr>
	<tr><td>营业执照信息</td><td><asp:TextBox id="company_LicenseInfo" runat="server"/></td><td>法人代表</td><td><asp:TextBox id="company_LegalRepresentative" runat="server"/></td></tr>
	<tr><td>联系人</td><td><asp:TextBox id="company_Name" runat="server"/></td><td>联系电话</td><td><asp:TextBox id="company_Tel" runat="server"/></td></tr>
	<tr><td>电子邮箱</td><td><asp:TextBox id="company_mail" runat="server"/></td><td>传真</td><td><asp:TextBox id="company_fax" runat="server"/></td></tr>
	<tr><td>联系地址</td><td colspan="3"><asp:TextBox id="company_Address" runat="server" Width="400"/></td></tr>
</table>
<table border="1" cellpadding="3" cellspacing="0" width="100%">
	<tr><th colspan="4">所需信息</th></tr>
	<tr><td>申请时间</td><td><asp:TextBox id="ApplicationTime" runat="server"/></td><td>申请人签名</td><td><asp:TextBox id="ApplicationSigned" runat="server"/></td></tr>
	<tr><td>所需信息名称</td><td colspan="3"><asp:TextBox id="InfoName" runat="server" Width="400"/></td></tr>
	<tr><td>所需信息内容描述</td><td colspan="3"><asp:TextBox id="InfoDescription" runat="server" TextMode="MultiLine" Rows="4" Width="400"/></td></tr>
	<tr><td>所需信息用途</td><td colspan="3"><asp:TextBox id="InfoUses" runat="server" TextMode="MultiLine" Rows="3" Width="400"/></td></tr>
	<tr><td>是否申请减免费用</td><td colspan="3"><asp:RadioButtonList id="rdlFee_waiver" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">申请</asp:ListItem><asp:ListItem Value="0">不申请</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>所需信息的指定提供方式</td><td colspan="3"><asp:CheckBoxList id="Checkboxlist1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
		<asp:ListItem Value="1">纸面</asp:ListItem><asp:ListItem Value="2">电子邮件</asp:ListItem><asp:ListItem Value="3">光盘</asp:ListItem><asp:ListItem Value="4">磁盘</asp:ListItem></asp:CheckBoxList></td></tr>
	<tr><td>获取信息的方式</td><td colspan="3"><asp:CheckBoxList id="Checkboxlist2" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
		<asp:ListItem Value="1">邮寄</asp:ListItem><asp:ListItem Value="2">快递</asp:ListItem><asp:ListItem Value="3">电子邮件</asp:ListItem><asp:ListItem Value="4">传真</asp:ListItem><asp:ListItem Value="5">自行领取</asp:ListItem></asp:CheckBoxList></td></tr>
	<tr><td>获取方式说明</td><td colspan="3"><asp:TextBox id="Obtain" runat="server" Width="400"/></td></tr>
</table>
<asp:Button id="butAdd" runat="server" Text="确定" Visible="false"/> <input type="button" value="返回" onclick="location.href='InfoList.aspx'"/>
</form>
</body></html>
