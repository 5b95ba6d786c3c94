<%@ Page language="c#" Codebehind="Wap_Index.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.WapWebSiteManage.Wap_Index" %>
<%-- Page Admin.admin.WapWebSiteManage.Wap_Index: WAP网站生成. --%>
<html><head><meta charset="utf-8"><title>WAP网站生成</title><script src="../../js/common.js"></script>
<script>
function check_chkall(){
	var all = document.getElementById('chb_all');
	var ids = ['chb_Xhbl', 'chb_news', 'chb_bszn', 'chb_qzzc', 'chb_zfgb', 'chb_jgjs', 'chb_xhb'];
	for (var i = 0; i < ids.length; i++) { var c = document.getElementById(ids[i]); if (c) c.checked = all.checked; }
	return true;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<p>生成WAP网站页面（勾选“覆盖”时重新生成已存在的页面，否则只生成尚未生成的页面）。</p>
<table border="1" cellpadding="4" cellspacing="0">
	<tr><td>便览</td><td><asp:CheckBox id="chb_Xhbl" runat="server" Text="覆盖"/></td><td><asp:Button id="btn_xhbl" runat="server" Text="生成"/></td></tr>
	<tr><td>新闻</td><td><asp:CheckBox id="chb_news" runat="server" Text="覆盖"/></td><td><asp:Button id="btn_Xhnews" runat="server" Text="生成"/></td></tr>
	<tr><td>办事指南</td><td><asp:CheckBox id="chb_bszn" runat="server" Text="覆盖"/></td><td><asp:Button id="btn_Bszn" runat="server" Text="生成"/></td></tr>
	<tr><td>区政之窗</td><td><asp:CheckBox id="chb_qzzc" runat="server" Text="覆盖"/></td><td><asp:Button id="btn_Qzzc" runat="server" Text="生成"/></td></tr>
	<tr><td>政府公报</td><td><asp:CheckBox id="chb_zfgb" runat="server" Text="覆盖"/></td><td><asp:Button id="btn_Zfgb" runat="server" Text="生成"/></td></tr>
	<tr><td>机构介绍</td><td><asp:CheckBox id="chb_jgjs" runat="server" Text="覆盖"/></td><td><asp:Button id="btn_Jgjs" runat="server" Text="生成"/></td></tr>
	<tr><td>报纸</td><td><asp:CheckBox id="chb_xhb" runat="server" Text="覆盖"/></td><td><asp:Button id="btn_Xhb" runat="server" Text="生成"/></td></tr>
	<tr><td>全部</td><td><asp:CheckBox id="chb_all" runat="server" Text="全部覆盖"/></td><td><asp:Button id="btn_All" runat="server" Text="全部生成"/></td></tr>
</table>
<p><asp:Button id="Button1" runat="server" Text="生成网上投诉机构列表" Visible="false"/></p>
</form>
</body></html>
