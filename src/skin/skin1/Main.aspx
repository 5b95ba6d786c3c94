<%@ Page language="c#" Codebehind="Main.aspx.cs" AutoEventWireup="false" Inherits="Admin.skin.skin1.main" %>
<%-- Page Admin.skin.skin1.main: 首页. --%>
<html><head><meta charset="utf-8"><title>首页</title><script src="../../js/common.js"></script>
<style>body{font-size:14px} h3{margin:12px 0 6px 0;font-size:15px} .box{border:1px solid #aac;padding:6px;margin-bottom:10px}</style>
<script>
// qz: 0 = an account of department 191 (its own menu), 1 = a department, 2 = the general office (leaders and sections), 3 = research office.
// zw: 1 = no disclosure sections to show.
window.onload = function(){
	var qz = document.getElementById('qz').value;
	var zw = document.getElementById('zw').value;
	showById('panelRose', qz == '0');
	showById('panelZongheke', qz == '2');
	showById('panelGovopen', zw != '1');
};
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="qz" runat="server" value="0">
<input type="hidden" id="zw" runat="server" value="0">
<div class="box">
	<h3>待办事项</h3>
	本部门动态最后维护时间：<asp:Label id="labweihuDate" runat="server" /><br>
	未处理的新信件：<asp:Label id="labxinjian" runat="server" /> 封<br>
	未处理的办事申请：<asp:Label id="labshengqing" runat="server" /> 件
</div>
<div class="box" id="panelGovopen">
	<h3>本部门信息公开栏目</h3>
	<asp:DataList id="dlGovopem" runat="server" RepeatColumns="4" RepeatDirection="Horizontal" CellPadding="4">
		<ItemTemplate><a href="tz.aspx?Subject_ID=<%# DataBinder.Eval(Container.DataItem, "ID") %>&amp;Subject_Name=<%# Server.UrlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "NAME"))) %>"><%# DataBinder.Eval(Container.DataItem, "NAME") %></a></ItemTemplate>
	</asp:DataList>
</div>
<div class="box" id="panelRose" style="display:none">
	<h3>我的功能</h3>
	<asp:DataList id="DataList1" runat="server" RepeatColumns="4" RepeatDirection="Horizontal" CellPadding="4">
		<ItemTemplate><%# DataBinder.Eval(Container.DataItem, "name") %></ItemTemplate>
	</asp:DataList>
</div>
<div class="box" id="panelZongheke" style="display:none">
	<h3>区府领导及综合科</h3>
	<asp:DataList id="dlzongheke" runat="server" CellPadding="4">
		<ItemTemplate>
			<b><%# DataBinder.Eval(Container.DataItem, "name") %></b>
			<asp:DataList id="dllist" runat="server" RepeatColumns="6" RepeatDirection="Horizontal" CellPadding="2">
				<ItemTemplate><%# DataBinder.Eval(Container.DataItem, "name") %></ItemTemplate>
			</asp:DataList>
		</ItemTemplate>
	</asp:DataList>
</div>
</form>
</body></html>
