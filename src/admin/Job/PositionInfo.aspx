<%@ Page language="c#" Codebehind="PositionInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.Job.PositionInfo" %>
<%-- Page Admin.admin.Job.PositionInfo: 岗位详情. --%>
<html><head><meta charset="utf-8"><title>岗位详情</title><script src="../../js/common.js"></script>
<script>
function CheckForm(){
	if(document.getElementById('txtCompanyName').value.replace(/\s/g, '') == ''){ alert('请输入单位名称！'); return false; }
	if(document.getElementById('txtPosition').value.replace(/\s/g, '') == ''){ alert('请输入岗位名称！'); return false; }
	var n = document.getElementById('txtPersonCount').value;
	if(n != '' && !/^\d+$/.test(n)){ alert('招聘人数须为整数！'); return false; }
	return true;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head runat="server" id="Head1"/>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>单位名称 *</td><td colspan="3"><asp:TextBox id="txtCompanyName" runat="server" Width="400" /></td></tr>
<tr><td>岗位名称 *</td><td><asp:TextBox id="txtPosition" runat="server" /></td><td>招聘人数</td><td><asp:TextBox id="txtPersonCount" runat="server" Width="60" /></td></tr>
<tr><td>年龄要求</td><td><asp:TextBox id="txtAge" runat="server" /></td><td>学历</td><td><asp:DropDownList id="ddlEducation" runat="server">
	<asp:ListItem>请选择学历</asp:ListItem><asp:ListItem>不限</asp:ListItem><asp:ListItem>初中</asp:ListItem><asp:ListItem>高中</asp:ListItem><asp:ListItem>中专</asp:ListItem>
	<asp:ListItem>大专</asp:ListItem><asp:ListItem>本科</asp:ListItem><asp:ListItem>硕士</asp:ListItem><asp:ListItem>博士</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>户籍要求</td><td><asp:TextBox id="txtDomicile" runat="server" /></td><td>外语要求</td><td><asp:DropDownList id="ddlLanguageLevel" runat="server">
	<asp:ListItem>请选择外语要求</asp:ListItem><asp:ListItem>不限</asp:ListItem><asp:ListItem>英语四级</asp:ListItem><asp:ListItem>英语六级</asp:ListItem>
	<asp:ListItem>英语专业八级</asp:ListItem><asp:ListItem>日语</asp:ListItem><asp:ListItem>其他</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>现居住地</td><td><asp:TextBox id="txtCurrentAddress" runat="server" /></td><td>性别</td><td><asp:RadioButtonList id="rblSex" runat="server" RepeatDirection="Horizontal">
	<asp:ListItem Selected="True">不限</asp:ListItem><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>工作性质</td><td><asp:DropDownList id="ddlJobType" runat="server">
	<asp:ListItem>请选择工作性质</asp:ListItem><asp:ListItem>全职</asp:ListItem><asp:ListItem>兼职</asp:ListItem><asp:ListItem>实习</asp:ListItem></asp:DropDownList></td>
	<td>婚姻状况</td><td><asp:DropDownList id="ddlMarriage" runat="server">
	<asp:ListItem>请选择婚姻状况</asp:ListItem><asp:ListItem>不限</asp:ListItem><asp:ListItem>未婚</asp:ListItem><asp:ListItem>已婚</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>薪金水平</td><td colspan="3"><asp:DropDownList id="ddlMonthlySalary" runat="server">
	<asp:ListItem>请选择薪金水平</asp:ListItem><asp:ListItem>面议</asp:ListItem><asp:ListItem>1000元以下</asp:ListItem><asp:ListItem>1000-2000元</asp:ListItem>
	<asp:ListItem>2000-3000元</asp:ListItem><asp:ListItem>3000-5000元</asp:ListItem><asp:ListItem>5000元以上</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>发布日期</td><td><kc:CalendarControl id="txtReleaseDate" runat="server" /></td><td>截止日期</td><td><kc:CalendarControl id="txtCloseDate" runat="server" /></td></tr>
<tr><td>联系人</td><td><asp:TextBox id="txtLinkman" runat="server" /></td><td>联系电话</td><td><asp:TextBox id="txtLinkPhone" runat="server" /></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox id="txtEmail" runat="server" /></td><td>工作时间</td><td><asp:TextBox id="txtWorkTime" runat="server" /></td></tr>
<tr><td>岗位要求</td><td colspan="3"><asp:TextBox id="txtDemand" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>单位简介</td><td colspan="3"><asp:TextBox id="txtCompanyInfo" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
</table>
<p><asp:Button id="btnSubmit" runat="server" Text="保存" /> <asp:Button id="btnAuditOK" runat="server" Text="审核通过" /> <asp:Button id="btnAuditNO" runat="server" Text="审核不通过" />
	<input type="button" value="返回" onclick="location.href='PositionList.aspx'"></p>
</form>
</body></html>
