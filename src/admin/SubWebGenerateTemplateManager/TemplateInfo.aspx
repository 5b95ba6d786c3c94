<%@ Page language="c#" Codebehind="../../SubWebGenerateTemplateManager/TemplateInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.SubWebGenerateTemplateManager.TemplateInfo" %>
<%-- Page Admin.SubWebGenerateTemplateManager.TemplateInfo: 模板信息. --%>
<html><head><meta charset="utf-8"><title>模板信息</title><script src="../../js/common.js"></script>
<script>
function openHistory(id){ window.open('../../SubWebGenerateTemplateManager/TemplateHistroy.aspx?tb_id='+id,'templatehistory','width=900,height=650,resizable=yes,scrollbars=yes'); }
</script></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<h3><asp:Label id="lblTitle" runat="server">新增</asp:Label>模板</h3>
<table border="1" cellspacing="0" cellpadding="4">
	<tr><td>模板名称</td><td><asp:TextBox id="txt_TemplatName" runat="server" Width="300px"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txt_TemplatName" ErrorMessage="请填写模板名称" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>模板代号</td><td><asp:TextBox id="txt_Code" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="codeValidator" runat="server" ControlToValidate="txt_Code" ErrorMessage="请填写模板代号" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>模板分类</td><td><bbsel:SelectButton id="txt_TemplateSortId" runat="server" DialogUrl="TemplateTree.aspx" Readonly="True" Width="300px"></bbsel:SelectButton></td></tr>
	<tr><td>排序号</td><td><asp:TextBox id="txt_Sequence" runat="server"></asp:TextBox>
		<asp:RegularExpressionValidator id="orderValidator" runat="server" ControlToValidate="txt_Sequence" ValidationExpression="\d+(\.\d+)?" ErrorMessage="排序号须为数字" Display="Dynamic"></asp:RegularExpressionValidator></td></tr>
	<tr><td>公开</td><td><asp:CheckBox id="cbx_ispublic" runat="server" Text="前台编辑界面可用" Checked="True"></asp:CheckBox></td></tr>
	<tr><td>模板内容</td><td><asp:TextBox id="txt_TemplatContent" runat="server" TextMode="MultiLine" Rows="20" Columns="100"></asp:TextBox>
		<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="txt_TemplatContent" ErrorMessage="请填写模板内容" Display="Dynamic"></asp:RequiredFieldValidator></td></tr>
	<tr><td>预览图片</td><td><input type="file" id="UP_FILE_Template" runat="server">
		<asp:Label id="lbl_Template" runat="server" Visible="False"></asp:Label>
		<asp:HyperLink id="hpk_Template" runat="server" Target="_blank" Visible="False">查看</asp:HyperLink>
		<asp:HyperLink id="hpk_DetailTemplate" runat="server" Visible="False"></asp:HyperLink></td></tr>
	<tr><td>资源文件(RAR)</td><td><input type="file" id="UP_FILE_ResourcesUpload" runat="server">
		<asp:Label id="lbl_ResourcesUpload" runat="server"></asp:Label>
		<asp:HyperLink id="hlk_ResourcesUpload" runat="server" Target="_blank" Visible="False">下载</asp:HyperLink></td></tr>
	<tr id="tr_templatehistroy" runat="server" style="display:none"><td>历史版本</td><td>
		<asp:DataList id="dlist_templatehistroy" runat="server" DataKeyField="id">
			<ItemTemplate>
				<a href="javascript:openHistory('<%# DataBinder.Eval(Container.DataItem, "id") %>')"><%# DataBinder.Eval(Container.DataItem, "createtime", "{0:yyyy-MM-dd HH:mm:ss}") %></a>
				<%# DataBinder.Eval(Container.DataItem, "createname") %>
				<asp:ImageButton id="templateDelete" runat="server" CommandName="templatedel" AlternateText="删除" CausesValidation="False"></asp:ImageButton>
			</ItemTemplate>
		</asp:DataList></td></tr>
</table>
<input type="hidden" id="PARENTID" runat="server">
<input type="submit" id="btnsubmit" runat="server" value="新增" CausesValidation="false" onclick="return Page_ClientValidate();">
<input type="button" value="返回" onclick="history.back()">
</form>
</body></html>
