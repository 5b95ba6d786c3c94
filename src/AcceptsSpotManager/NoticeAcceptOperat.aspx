<%@ Page language="c#" Codebehind="NoticeAcceptOperat.aspx.cs" AutoEventWireup="false" Inherits="Admin.AcceptsSpotManager.NoticeAcceptOperat" %>
<%-- Page Admin.AcceptsSpotManager.NoticeAcceptOperat: 受理点公告与部门动态. --%>
<html><head><meta charset="utf-8"><title>受理点公告与部门动态</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<h3><asp:Label id="lblTitle" runat="server" /></h3>
<input type="hidden" id="SubjectID" runat="server" /><input type="hidden" id="SubjectName" runat="server" /><input type="hidden" id="Code" runat="server" />
<input type="hidden" id="SHOW_TYPE" runat="server" /><input type="hidden" id="ContentID" runat="server" /><input type="hidden" id="Need_WaterMark" runat="server" value="0" />
<input type="hidden" id="hiUpdateHtml" runat="server" />
<table id="publicInfo" runat="server" border="1" cellpadding="3" cellspacing="0">
	<tr><td>栏目</td><td><bbsel:SelectButton id="txtSubjectIDs" runat="server" /></td></tr>
	<tr><td>标题</td><td><asp:TextBox id="txtTITLE" runat="server" Width="400" />
		<asp:RequiredFieldValidator id="rfvTitle" runat="server" ControlToValidate="txtTITLE" Display="Dynamic" ErrorMessage="请填写标题" /></td></tr>
	<tr><td>排序</td><td><asp:TextBox id="txtSEQUENCE" runat="server" Width="60" /></td></tr>
	<tr><td>是否显示</td><td><asp:CheckBox id="cbx_ispublish" runat="server" Text="在网站上显示" Checked="True" /></td></tr>
	<tr><td>内容</td><td><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="12" Columns="80" /></td></tr>
</table>
<table id="pubattach" runat="server" border="1" cellpadding="3" cellspacing="0">
	<tr><td>已有附件</td><td>
		<asp:Repeater id="rpList" runat="server">
			<HeaderTemplate><table border="0" cellpadding="2"><tr><th>序号</th><th>文件名</th><th>类型</th><th>大小</th><th>删除</th></tr></HeaderTemplate>
			<ItemTemplate><tr>
				<td><%# DataBinder.Eval(Container.DataItem, "No") %></td>
				<td><%# DataBinder.Eval(Container.DataItem, "FILENAME") %></td>
				<td><%# DataBinder.Eval(Container.DataItem, "Type") %></td>
				<td><%# DataBinder.Eval(Container.DataItem, "Size") %><%# DataBinder.Eval(Container.DataItem, "Kind") %></td>
				<td><asp:CheckBox id="del" runat="server" /><input type="hidden" id="pubattachID" runat="server" value='<%# DataBinder.Eval(Container.DataItem, "pubattachID") %>' /></td>
			</tr></ItemTemplate>
			<FooterTemplate></table></FooterTemplate>
		</asp:Repeater></td></tr>
	<tr><td>上传附件</td><td><bbup:MultiFileUpload id="MultiFileUpload1" runat="server" /></td></tr>
</table>
<table id="ContentTable" runat="server" border="1" cellpadding="3" cellspacing="0">
	<tr><td>副标题</td><td><asp:TextBox id="txtSubTITLE" runat="server" /></td></tr>
	<tr><td>摘要</td><td><asp:TextBox id="txtMemo" runat="server" TextMode="MultiLine" /></td></tr>
	<tr><td>关键字</td><td><asp:TextBox id="txtKEYWORDS" runat="server" /><asp:Button id="ButKey" runat="server" Text="提取" /></td></tr>
	<tr><td>链接</td><td><asp:TextBox id="txtURL" runat="server" /></td></tr>
	<tr><td>来源</td><td><asp:TextBox id="txtSOURCE" runat="server" /></td></tr>
	<tr><td>图片</td><td><asp:TextBox id="txtPhoto" runat="server" /></td></tr>
	<tr><td>发布时间</td><td><asp:TextBox id="txtCREATETIME" runat="server" /></td></tr>
	<tr><td>审核人</td><td><bbsel:SelectButton id="SelectChecker" runat="server" /></td></tr>
	<tr><td>焦点</td><td><asp:CheckBox id="check_FOCUS_FLAG" runat="server" /></td></tr>
	<tr><td>审核意见</td><td><asp:TextBox id="AuditContent" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<table id="tablegjsz" runat="server" border="1" cellpadding="3" cellspacing="0">
	<tr><td>索引号</td><td><asp:TextBox id="txtSerialNo" runat="server" /> 文号 <asp:TextBox id="txtFileNo" runat="server" /></td></tr>
	<tr><td>公开方式</td><td><asp:DropDownList id="ddl_OpenType" runat="server" /> <asp:DropDownList id="ddl_FileType" runat="server" /> <asp:DropDownList id="ddl_RecordType" runat="server" /></td></tr>
	<tr><td>新闻类型</td><td><asp:RadioButtonList id="ct_newskind" runat="server" RepeatDirection="Horizontal" /></td></tr>
	<tr><td>有效期</td><td><asp:TextBox id="txtStartTIME" runat="server" /> - <asp:TextBox id="txtEndTIME" runat="server" /></td></tr>
	<tr><td>主标题</td><td><asp:DropDownList id="main_title_size" runat="server" /> <asp:TextBox id="mainTitleColor" runat="server" /></td></tr>
	<tr><td>副标题</td><td><asp:DropDownList id="vice_title_size" runat="server" /> <asp:TextBox id="viceTitleColor" runat="server" /></td></tr>
	<tr><td>编辑器</td><td><asp:RadioButton id="RadioButton1" runat="server" GroupName="editor" /> <asp:RadioButton id="Radiobutton2" runat="server" GroupName="editor" /></td></tr>
	<tr><td>操作</td><td><asp:Button id="BtnAdd" runat="server" Text="发布" /> <asp:Button id="btnAddBrows" runat="server" Text="预览" />
		<asp:Button id="BtnAddToHtml" runat="server" Text="生成" /> <asp:Button id="BtnNextAdd" runat="server" Text="继续" />
		<asp:Button id="BtnDelete" runat="server" Text="删除" /> <asp:Button id="BtnClear" runat="server" Text="清空" />
		<asp:Button id="BtnPastAudit" runat="server" Text="审核" /> <asp:Button id="BtnPastCheck" runat="server" Text="校对" />
		<asp:Button id="BtnBackModify" runat="server" Text="退回" /> <asp:Button id="BtnCancelPublish" runat="server" Text="取消发布" /></td></tr>
</table>
<p><input type="submit" id="Submit1" runat="server" value="新增" CausesValidation="false" onclick="return Page_ClientValidate();" />
	<input type="button" value="返回" onclick="window.location='NoticeAcceptList.aspx?as_id=<%= Server.UrlEncode(Request.QueryString["as_id"]) %>&IsName=<%= Server.UrlEncode(Request.QueryString["IsName"]) %>'" /></p>
</form>
</body></html>
