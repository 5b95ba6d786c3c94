<%@ Page language="c#" Codebehind="Subject.aspx.cs" AutoEventWireup="false" Inherits="Admin.Subject" %>
<%-- Page Admin.Subject: 栏目维护. --%>
<html><head><meta charset="utf-8"><title>栏目维护</title><script src="js/common.js"></script>
<script>
function val(id) { var e = document.getElementById(id); return e ? e.value.replace(/^\s+|\s+$/g, '') : ''; }
function check() {
	if (val('TXT_Name') == '') { alert('请输入栏目名称！'); return false; }
	if (!/^\d+$/.test(val('ParentSubjectButton_v'))) { alert('请选择一个上级栏目！'); return false; }
	if (val('tbFee') != '' && !/^\d+(\.\d+)?$/.test(val('tbFee'))) { alert('收费金额必须是数字！'); return false; }
	return true;
}
function CheckSubWebsite() {
	if (!check()) return false;
	if (val('TXT_DomainName') == '') { alert('请输入子站点的域名！'); return false; }
	if (val('TXT_DirectoryName') == '') { alert('请输入子站点的目录名！'); return false; }
	return true;
}
function del() { return confirm('确定删除该栏目吗？'); }
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="PARENTID" runat="server">
<input type="hidden" id="Subject_ID" runat="server">
<input type="hidden" id="SHOW_TYPE" runat="server">
<input type="hidden" id="SEQUENCE" runat="server">
<input type="hidden" id="AuditMan" runat="server">
<input type="hidden" id="CheckMan" runat="server">
<input type="hidden" id="hidFormat" runat="server">
<input type="hidden" id="IsSubWebSite" runat="server">
<input type="hidden" id="IsSubWebSiteSubjct" runat="server">
<input type="hidden" id="HDListCode" runat="server">
<table border="1" cellpadding="4" cellspacing="0" width="100%">
<tr><td width="160">栏目名称 *</td><td><asp:TextBox id="TXT_Name" runat="server" Width="300" MaxLength="100"></asp:TextBox></td></tr>
<tr><td>上级栏目 *</td><td><bbsel:SelectButton id="ParentSubjectButton" runat="server" DialogUrl="SubjectSelect.aspx"></bbsel:SelectButton></td></tr>
<tr><td>栏目代码</td><td><asp:TextBox id="TXT_CODE" runat="server" Width="200" MaxLength="50"></asp:TextBox></td></tr>
<tr><td>列表代码</td><td><asp:TextBox id="TXT_ListCode" runat="server" Width="200" MaxLength="50"></asp:TextBox>（不足六位右补 0）</td></tr>
<tr><td>链接地址</td><td><asp:TextBox id="TXT_URL" runat="server" Width="400" MaxLength="500"></asp:TextBox></td></tr>
<tr><td>栏目说明</td><td><asp:TextBox id="TXT_DESC" runat="server" Width="400" TextMode="MultiLine" Rows="3"></asp:TextBox></td></tr>
<tr><td>收费金额</td><td><asp:TextBox id="tbFee" runat="server" Width="100"></asp:TextBox>
<asp:RegularExpressionValidator id="feeValidator" runat="server" ControlToValidate="tbFee" ValidationExpression="^\d+(\.\d+)?$" ErrorMessage="收费金额必须是数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
<tr><td>分隔符</td><td><asp:TextBox id="TXT_Devide" runat="server" Width="100" MaxLength="50"></asp:TextBox></td></tr>
</table>

<div id="websiteAttribute" runat="server" style="display:none">
<table border="1" cellpadding="4" cellspacing="0" width="100%">
<tr><td width="160">是否子站点</td><td><asp:RadioButtonList id="rdb_issubwebsite" runat="server" RepeatDirection="Horizontal" AutoPostBack="True">
<asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="subwebsite" runat="server"><td>子站点域名 / 目录</td><td>域名 <asp:TextBox id="TXT_DomainName" runat="server" Width="200"></asp:TextBox> 目录 <asp:TextBox id="TXT_DirectoryName" runat="server" Width="150"></asp:TextBox></td></tr>
</table>
</div>

<div id="templateAttribute" runat="server">
<table border="1" cellpadding="4" cellspacing="0" width="100%">
<tr id="indexTemplate" runat="server"><td width="160">首页模板</td><td><bbsel:SelectButton id="SelectBtn_IndexTemplate" runat="server" DialogUrl="admin/SubWebGenerateTemplateManager/TemplateAndTenplateSortTree.aspx"></bbsel:SelectButton><%= indexpreview %></td></tr>
<tr><td>列表模板</td><td><bbsel:SelectButton id="SelectBtn_ListTemplate" runat="server" DialogUrl="admin/SubWebGenerateTemplateManager/TemplateAndTenplateSortTree.aspx"></bbsel:SelectButton><%= listpreview %></td></tr>
<tr><td>内容模板</td><td><bbsel:SelectButton id="SelectBtn_DetailTemplate" runat="server" DialogUrl="admin/SubWebGenerateTemplateManager/TemplateAndTenplateSortTree.aspx"></bbsel:SelectButton><%= detailpreview %></td></tr>
<tr><td>生成静态页</td><td><asp:RadioButtonList id="rbt_SubjectIsCreateHtml" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>虚拟栏目</td><td><asp:RadioButtonList id="rbt_IsVirtualSubject" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>关联分类值</td><td><asp:TextBox id="txt_AssociateCategoryValue" runat="server" Width="300"></asp:TextBox></td></tr>
</table>
</div>

<div id="staticoldAttribute" runat="server">
<table border="1" cellpadding="4" cellspacing="0" width="100%">
<tr><td width="160">内容页地址</td><td><asp:TextBox id="TXT_DETAILURL" runat="server" Width="400"></asp:TextBox></td></tr>
<tr><td>首页地址</td><td><asp:TextBox id="TXT_NDEX" runat="server" Width="400"></asp:TextBox></td></tr>
<tr><td>预览地址</td><td><asp:TextBox id="TXT_REVIEW" runat="server" Width="400"></asp:TextBox></td></tr>
<tr><td>文件名格式</td><td><asp:TextBox id="TXT_FORMART" runat="server" Width="300"></asp:TextBox></td></tr>
</table>
</div>

<div id="permissionAttribute" runat="server">
<table border="1" cellpadding="4" cellspacing="0" width="100%">
<tr><td width="160">部门审核</td><td>
<asp:RadioButton id="DEPART_CHECK_YES" runat="server" GroupName="DEPART_CHECK" Text="是" AutoPostBack="True"></asp:RadioButton>
<asp:RadioButton id="DEPART_CHECK_NO" runat="server" GroupName="DEPART_CHECK" Text="否" AutoPostBack="True"></asp:RadioButton>
<bbsel:SelectButton id="SelectAuditer" runat="server" DialogUrl="CentralismTree.aspx?Type=1"></bbsel:SelectButton></td></tr>
<tr><td>定稿审批</td><td>
<asp:RadioButton id="AUDIT_YES" runat="server" GroupName="AUDIT" Text="是" AutoPostBack="True"></asp:RadioButton>
<asp:RadioButton id="AUDIT_NO" runat="server" GroupName="AUDIT" Text="否" AutoPostBack="True"></asp:RadioButton>
<bbsel:SelectButton id="SelectChecker" runat="server" DialogUrl="CentralismTree.aspx?Type=2"></bbsel:SelectButton></td></tr>
<tr><td>是否显示</td><td>
<asp:RadioButton id="DISPLAY_YES" runat="server" GroupName="DISPLAY" Text="是"></asp:RadioButton>
<asp:RadioButton id="DISPLAY_NO" runat="server" GroupName="DISPLAY" Text="否"></asp:RadioButton></td></tr>
<tr><td>图片水印</td><td>
<asp:RadioButton id="NEED_WATERMARK_YES" runat="server" GroupName="NEED_WATERMARK" Text="是"></asp:RadioButton>
<asp:RadioButton id="NEED_WATERMARK_NO" runat="server" GroupName="NEED_WATERMARK" Text="否"></asp:RadioButton></td></tr>
<tr><td>允许订阅</td><td>
<asp:RadioButton id="IS_BOOK_YES" runat="server" GroupName="IS_BOOK" Text="是"></asp:RadioButton>
<asp:RadioButton id="IS_BOOK_NO" runat="server" GroupName="IS_BOOK" Text="否"></asp:RadioButton></td></tr>
<tr><td>允许评论</td><td>
<asp:RadioButton id="FORUM_YES" runat="server" GroupName="FORUM" Text="是"></asp:RadioButton>
<asp:RadioButton id="FORUM_NO" runat="server" GroupName="FORUM" Text="否"></asp:RadioButton></td></tr>
<tr><td>映射栏目</td><td><bbsel:SelectButton id="MapSubjectButton" runat="server" DialogUrl="SubjectMap.aspx"></bbsel:SelectButton></td></tr>
</table>
</div>

<div id="infoopenAttribute" runat="server">
<table border="1" cellpadding="4" cellspacing="0" width="100%">
<tr><td width="160">咨询栏目</td><td><asp:RadioButtonList id="rbsCounseling_Flag" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>部门栏目</td><td><asp:RadioButtonList id="rblIsDept" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>绑定部门</td><td><bbsel:SelectButton id="SlectDept" runat="server" DialogUrl="ProceedingManager/AllDeptCentralismTree.aspx"></bbsel:SelectButton></td></tr>
</table>
</div>

<p align="center">
<asp:Button id="BtnAdd" runat="server" Text="新增"></asp:Button>
<asp:Button id="BtnUpdate" runat="server" Text="修改"></asp:Button>
<asp:Button id="BtnDel" runat="server" Text="删除" CausesValidation="False"></asp:Button>
<input type="button" value="返回" onclick="history.back();">
</p>
</form>
</body></html>
