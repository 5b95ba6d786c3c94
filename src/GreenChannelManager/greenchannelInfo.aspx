<%@ Page language="c#" Codebehind="greenchannelInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.GreenChannelManager.greenchannelInfo" %>
<%-- Page Admin.GreenChannelManager.greenchannelInfo: 绿色通道申请处理. --%>
<html><head><meta charset="utf-8"><title>绿色通道申请处理</title><script src="../js/common.js"></script>
<script>
function btnSubmit() {
	var o = document.getElementById('txt_WO_OPINION');
	if (o != null && o.value.replace(/\s/g, '') == '') { alert('请填写处理意见'); o.focus(); return false; }
	return confirm('确认办结该申请？');
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>绿色通道申请：<asp:Label id="lbl_WO_PROJECTNAME" runat="server" /></h3>
<table border="1" cellpadding="3" cellspacing="0" width="100%">
	<tr><td width="120"><asp:Label id="Label1" runat="server">申请人</asp:Label></td><td><asp:Label id="lbl_WO_APPLYPEOPLE" runat="server" /></td>
		<td width="120"><asp:Label id="Label2" runat="server">申请时间</asp:Label></td><td><asp:Label id="lbl_WO_APPLYTIME" runat="server" /></td></tr>
	<tr><td>电话</td><td><asp:Label id="lbl_WO_TEL" runat="server" /></td><td>邮编</td><td><asp:Label id="lbl_WO_POSTCODE" runat="server" /></td></tr>
	<tr><td>地址</td><td><asp:Label id="lbl_WO_ADDRESS" runat="server" /></td><td>身份证号</td><td><asp:Label id="lbl_WO_IDCARD" runat="server" /></td></tr>
	<tr><td>申请项目</td><td><asp:Label id="lbl_againWO_PROJECTNAME" runat="server" /></td><td><asp:Label id="Label8" runat="server">受理部门</asp:Label></td><td><asp:Label id="lbl_deptName" runat="server" /></td></tr>
	<tr><td>办理状态</td><td><asp:Label id="lbl_WO_ISFINISH" runat="server" /></td><td>时限</td><td><asp:Label id="lbl_WO_ISOVERTIME" runat="server" /></td></tr>
	<tr><td>查看时间</td><td><asp:Label id="lbl_seetime" runat="server" /></td><td>签收时间</td><td><asp:Label id="lbl_SIGNEDTIME" runat="server">未签收</asp:Label></td></tr>
	<tr id="imgVisble" runat="server"><td>办结时间</td><td colspan="3"><asp:Label id="lbl_WO_FINISHTIME" runat="server">未办结</asp:Label></td></tr>
	<tr><td>申请内容</td><td colspan="3"><asp:TextBox id="txt_WO_APPERTAIN" runat="server" TextMode="MultiLine" Rows="5" Columns="80" ReadOnly="True" /></td></tr>
	<tr id="Info1" runat="server"><td>处理意见</td><td colspan="3"><asp:TextBox id="txt_WO_OPINION" runat="server" TextMode="MultiLine" Rows="5" Columns="80" /></td></tr>
	<tr><td>附件</td><td colspan="3">
		<asp:Label id="datelist" runat="server" Visible="False">无附件</asp:Label>
		<asp:Repeater id="rpList" runat="server"><ItemTemplate>
			<%# DataBinder.Eval(Container.DataItem, "col") %>. <a href='../ShowFile/DownLoad.aspx?WA_ID=<%# DataBinder.Eval(Container.DataItem, "WA_ID") %>'><%# DataBinder.Eval(Container.DataItem, "WA_FILENAME") %></a><br />
		</ItemTemplate></asp:Repeater></td></tr>
	<tr><td>已发消息</td><td colspan="3">
		<asp:Repeater id="rptSendMessage" runat="server"><ItemTemplate>
			<a href="javascript:winopen('MessageDetali.aspx?MA_ID=<%# DataBinder.Eval(Container.DataItem, "MA_ID") %>')"><%# DataBinder.Eval(Container.DataItem, "MA_TITLE") %></a>
			（<%# DataBinder.Eval(Container.DataItem, "MA_SENDERNAME") %>，<%# DataBinder.Eval(Container.DataItem, "MA_SENDTIME", "{0:yyyy-MM-dd HH:mm}") %>）<br />
		</ItemTemplate></asp:Repeater>
		<asp:Label id="lbl_sendMessage" runat="server" style="cursor:pointer;color:blue;text-decoration:underline">发送消息</asp:Label></td></tr>
	<tr><td>收到消息</td><td colspan="3">
		<asp:Repeater id="rptRecevie" runat="server"><ItemTemplate>
			<a href="javascript:winopen('MessageDetali.aspx?MA_ID=<%# DataBinder.Eval(Container.DataItem, "MA_ID") %>')"><%# DataBinder.Eval(Container.DataItem, "MA_TITLE") %></a>
			（<%# DataBinder.Eval(Container.DataItem, "MA_SENDERNAME") %>，<%# DataBinder.Eval(Container.DataItem, "MA_SENDTIME", "{0:yyyy-MM-dd HH:mm}") %>）<br />
		</ItemTemplate></asp:Repeater></td></tr>
	<tr><td>备注</td><td colspan="3"><asp:TextBox id="Textbox1" runat="server" Visible="False" /><asp:TextBox id="Textbox2" runat="server" Visible="False" /><asp:TextBox id="Textbox3" runat="server" Visible="False" />
		<a href="PrintPage.aspx?wo_id=<%= Server.UrlEncode(Request.QueryString["wo_id"]) %>" target="_blank">打印回执</a></td></tr>
</table>
<p>
	<asp:Button id="btnzancun" runat="server" Text="签收" CommandName="zancun" />
	<asp:Button id="btntguo" runat="server" Text="办结" CommandName="tguo" />
	<asp:Button id="btnnotguo" runat="server" Text="退件" CommandName="notguo" />
	<asp:Button id="btndel" runat="server" Text="删除" CommandName="del" Visible="False" />
	<input type="button" value="返回" onclick="window.location='greenchannelList.aspx'" />
</p>
</form>
</body></html>
