<%@ Page language="c#" Codebehind="companyInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.CompanyInfoManager.companyInfo" %>
<%-- Page Admin.CompanyInfoManager.companyInfo: 企业信息. --%>
<html><head><meta charset="utf-8"><title>企业信息</title><script src="../js/common.js"></script>
<script>
function CheckForm(){
	function v(id){ var e = document.getElementById(id); return e ? e.value.replace(/^\s+|\s+$/g, '') : ''; }
	if(v('txt_companyName') == ''){ alert('请输入企业名称'); return false; }
	if(v('txt_account') == ''){ alert('请输入帐号'); return false; }
	if(!/^\d+$/.test(v('txt_sequence'))){ alert('排序号须为数字'); return false; }
	if(v('txt_regTime') != '' && isNaN(Date.parse(v('txt_regTime').replace(/-/g, '/')))){ alert('注册时间格式不正确'); return false; }
	if(v('txt_pwd') != v('txtConfirmPwd')){ alert('两次输入密码不相同！'); return false; }
	return true;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<uc:head id="Head1" runat="server"/>
<table border="1" cellpadding="3" cellspacing="0" width="100%">
	<tr><td>帐号</td><td><asp:TextBox id="txt_account" runat="server"/></td><td>企业性质</td><td><asp:DropDownList id="ddl_property" runat="server">
		<asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="国有企业">国有企业</asp:ListItem><asp:ListItem Value="集体企业">集体企业</asp:ListItem>
		<asp:ListItem Value="私营企业">私营企业</asp:ListItem><asp:ListItem Value="股份制企业">股份制企业</asp:ListItem><asp:ListItem Value="外资企业">外资企业</asp:ListItem>
		<asp:ListItem Value="合资企业">合资企业</asp:ListItem><asp:ListItem Value="其他">其他</asp:ListItem></asp:DropDownList></td></tr>
	<tr><td>密码</td><td><asp:TextBox id="txt_pwd" runat="server" TextMode="Password"/><asp:Label id="lblPwdMsg" runat="server">（新增时设定）</asp:Label></td>
		<td>确认密码</td><td><asp:TextBox id="txtConfirmPwd" runat="server" TextMode="Password"/><asp:Label id="lblConfrimPwdMsg" runat="server">（与密码相同）</asp:Label></td></tr>
	<tr><td>企业名称</td><td><asp:TextBox id="txt_companyName" runat="server" Width="250"/></td><td>英文名称</td><td><asp:TextBox id="txt_EnglishName" runat="server" Width="250"/></td></tr>
	<tr><td>法人代码</td><td><asp:TextBox id="txtFRCode" runat="server"/></td><td>注册时间</td><td><asp:TextBox id="txt_regTime" runat="server"/>（如 2008-01-01）</td></tr>
	<tr><td>注册地</td><td><asp:DropDownList id="ddlsheng" runat="server">
		<asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem>上海</asp:ListItem><asp:ListItem>北京</asp:ListItem><asp:ListItem>天津</asp:ListItem><asp:ListItem>重庆</asp:ListItem>
		<asp:ListItem>江苏</asp:ListItem><asp:ListItem>浙江</asp:ListItem><asp:ListItem>安徽</asp:ListItem><asp:ListItem>福建</asp:ListItem><asp:ListItem>江西</asp:ListItem>
		<asp:ListItem>山东</asp:ListItem><asp:ListItem>河南</asp:ListItem><asp:ListItem>湖北</asp:ListItem><asp:ListItem>湖南</asp:ListItem><asp:ListItem>广东</asp:ListItem>
		<asp:ListItem>广西</asp:ListItem><asp:ListItem>海南</asp:ListItem><asp:ListItem>四川</asp:ListItem><asp:ListItem>贵州</asp:ListItem><asp:ListItem>云南</asp:ListItem>
		<asp:ListItem>河北</asp:ListItem><asp:ListItem>山西</asp:ListItem><asp:ListItem>辽宁</asp:ListItem><asp:ListItem>吉林</asp:ListItem><asp:ListItem>黑龙江</asp:ListItem>
		<asp:ListItem>内蒙古</asp:ListItem><asp:ListItem>陕西</asp:ListItem><asp:ListItem>甘肃</asp:ListItem><asp:ListItem>青海</asp:ListItem><asp:ListItem>宁夏</asp:ListItem>
		<asp:ListItem>新疆</asp:ListItem><asp:ListItem>西藏</asp:ListItem><asp:ListItem>香港</asp:ListItem><asp:ListItem>澳门</asp:ListItem><asp:ListItem>台湾</asp:ListItem><asp:ListItem>国外</asp:ListItem>
		</asp:DropDownList> <asp:TextBox id="txt_regAddress" runat="server" Width="200"/></td><td>注册资金</td><td><asp:TextBox id="txt_regMoney" runat="server"/></td></tr>
	<tr><td>法人代表</td><td><asp:TextBox id="txt_bossName" runat="server"/></td><td>负责人</td><td><asp:TextBox id="txt_principal" runat="server"/></td></tr>
	<tr><td>职工人数</td><td><asp:TextBox id="txt_employeeNum" runat="server"/><asp:RegularExpressionValidator id="Regularexpressionvalidator3" runat="server" ControlToValidate="txt_employeeNum" ValidationExpression="\d+" ErrorMessage="职工人数须为数字" Display="Dynamic">须为数字</asp:RegularExpressionValidator></td>
		<td>技术人员数</td><td><asp:TextBox id="txt_tecNum" runat="server"/><asp:RegularExpressionValidator id="Regularexpressionvalidator4" runat="server" ControlToValidate="txt_tecNum" ValidationExpression="\d+" ErrorMessage="技术人员数须为数字" Display="Dynamic">须为数字</asp:RegularExpressionValidator></td></tr>
	<tr><td>地址</td><td><asp:TextBox id="txt_address" runat="server" Width="250"/></td><td>邮编</td><td><asp:TextBox id="txt_postcode" runat="server"/><asp:RegularExpressionValidator id="Regularexpressionvalidator2" runat="server" ControlToValidate="txt_postcode" ValidationExpression="\d{6}" ErrorMessage="邮编须为6位数字" Display="Dynamic">须为6位数字</asp:RegularExpressionValidator></td></tr>
	<tr><td>电话</td><td><asp:TextBox id="txt_tel" runat="server"/></td><td>传真</td><td><asp:TextBox id="txt_fax" runat="server"/></td></tr>
	<tr><td>网址</td><td><asp:TextBox id="txt_url" runat="server" Width="250"/></td><td>电子邮件</td><td><asp:TextBox id="txt_Email" runat="server"/><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txt_Email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确" Display="Dynamic">格式不正确</asp:RegularExpressionValidator></td></tr>
	<tr><td>联系人</td><td><asp:TextBox id="txt_linkMan" runat="server"/></td><td>联系电话</td><td><asp:TextBox id="txt_linkTel" runat="server"/></td></tr>
	<tr><td>认证</td><td><asp:CheckBox id="chk_iso" runat="server" Text="ISO认证"/> <asp:CheckBox id="chk_gaoxin" runat="server" Text="高新技术企业"/></td><td>排序号</td><td><asp:TextBox id="txt_sequence" runat="server" Text="0"/></td></tr>
	<tr><td>上市企业</td><td><asp:RadioButtonList id="rBtn_isMarket" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td>
		<td>推荐企业</td><td><asp:RadioButtonList id="rBtn_isOK" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>主要产品</td><td><asp:TextBox id="txtProduct" runat="server" Width="250"/></td><td>主要项目</td><td><asp:TextBox id="txtProject" runat="server" Width="250"/></td></tr>
	<tr><td>品牌</td><td><asp:TextBox id="txtBrand" runat="server" Width="250"/></td><td>主要客户</td><td><asp:TextBox id="txtClient" runat="server" Width="250"/></td></tr>
	<tr><td>OEM</td><td><asp:RadioButtonList id="rbtIsOEM" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td>
		<td>企业标志</td><td><input type="file" id="LogoFile" runat="server"/><asp:Image id="ImageUrl" runat="server" Height="60"/></td></tr>
	<tr><td>其他</td><td colspan="3"><asp:TextBox id="txt_other" runat="server" Width="500"/></td></tr>
	<tr><td>企业简介</td><td colspan="3"><asp:TextBox id="txt_desc" runat="server" TextMode="MultiLine" Rows="5" Width="500"/></td></tr>
</table>
<asp:Button id="btn_add" runat="server" Text="新增"/>
<asp:Button id="btn_Modify" runat="server" Text="修改"/>
<asp:Button id="btnAuditOK" runat="server" Text="审核通过" CausesValidation="false"/>
<asp:Button id="btnAuditNO" runat="server" Text="审核不通过" CausesValidation="false"/>
<asp:Button id="btn_cancel" runat="server" Text="返回" CausesValidation="false" UseSubmitBehavior="false" OnClientClick="location.href='companyList.aspx';return false;"/>
<asp:Panel id="p_productInfo" runat="server">
	<p>企业产品：<a href="productInfo.aspx?companyID=<%= ID %>&type=add">新增产品</a>
	<asp:CheckBox id="SelectAll" runat="server" Text="全选" AutoPostBack="true"/>
	<asp:ImageButton id="SubjectDelete" runat="server" AlternateText="删除" CausesValidation="false"/></p>
	<asp:DataGrid id="dg_prodect" runat="server" AutoGenerateColumns="false" DataKeyField="id" Width="100%" BorderWidth="1" CellPadding="3">
		<HeaderStyle Font-Bold="true"/>
		<Columns>
			<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input type="checkbox" id="IsSelected" runat="server"/></ItemTemplate></asp:TemplateColumn>
			<asp:BoundColumn DataField="productName" HeaderText="产品名称"/>
			<asp:BoundColumn DataField="model" HeaderText="型号"/>
			<asp:BoundColumn DataField="type" HeaderText="类别"/>
			<asp:BoundColumn DataField="Price" HeaderText="价格"/>
			<asp:TemplateColumn HeaderText="审核"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "isAudit").ToString() == "1" ? "通过" : (DataBinder.Eval(Container.DataItem, "isAudit").ToString() == "2" ? "不通过" : "待审核") %></ItemTemplate></asp:TemplateColumn>
			<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><img id="EditButton" runat="server" alt="编辑"/></ItemTemplate></asp:TemplateColumn>
		</Columns>
	</asp:DataGrid>
</asp:Panel>
</form>
</body></html>
