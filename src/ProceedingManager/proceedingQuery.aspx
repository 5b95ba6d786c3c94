<%@ Page language="c#" Codebehind="proceedingQuery.aspx.cs" AutoEventWireup="false" Inherits="Admin.ProceedingManager.proceedingQuery" %>
<%-- Page Admin.ProceedingManager.proceedingQuery: 查询办事事项. --%>
<html><head><meta charset="utf-8"><title>查询办事事项</title><script src="../js/common.js"></script>
<script>
function pickAdd(src){var sel=document.getElementById('LbxSel');for(var i=0;i<src.options.length;i++){var o=src.options[i];if(!o.selected)continue;var dup=false;for(var j=0;j<sel.options.length;j++)if(sel.options[j].value==o.value)dup=true;if(!dup)sel.options.add(new Option(o.text,o.value));o.selected=false;}}
function SelectOne(){pickAdd(document.getElementById('LbxO1'));pickAdd(document.getElementById('LbxO2'));}
function DelOne(){var sel=document.getElementById('LbxSel');for(var i=sel.options.length-1;i>=0;i--)if(sel.options[i].selected)sel.remove(i);}
// getSork carries 'undefined' followed by each chosen common work id and ';'; 'undefined' alone means none.
function setSork(){var sel=document.getElementById('LbxSel');var s='undefined';for(var i=0;i<sel.options.length;i++)s+=sel.options[i].value+';';document.getElementById('getSork').value=s;return true;}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>查询办事事项</h3>
<input type="hidden" id="getSork" runat="server">
<table border="1" cellspacing="0" cellpadding="4">
	<tr><td>事项名称</td><td><asp:TextBox id="txt_ProcName" runat="server" Width="300px"></asp:TextBox></td></tr>
	<tr><td>所属部门</td><td><bbsel:SelectButton id="SelectButton1" runat="server" DialogUrl="AllDeptCentralismTree.aspx" Width="300px"></bbsel:SelectButton></td></tr>
	<tr><td>事项分类</td><td><asp:DropDownList id="ddl_SortWork" runat="server"></asp:DropDownList></td></tr>
	<tr><td>服务对象</td><td><asp:DropDownList id="ddl_userKind" runat="server"></asp:DropDownList></td></tr>
	<tr><td>公共事务</td><td>
		<table><tr>
			<td valign="top">市民服务<br><asp:ListBox id="LbxO1" runat="server" Rows="8" Width="200px" SelectionMode="Multiple"></asp:ListBox></td>
			<td valign="top">企业服务<br><asp:ListBox id="LbxO2" runat="server" Rows="8" Width="200px" SelectionMode="Multiple"></asp:ListBox></td>
			<td valign="top">已选(双击移除)<br><asp:ListBox id="LbxSel" runat="server" Rows="8" Width="200px" SelectionMode="Multiple"></asp:ListBox></td>
		</tr></table></td></tr>
	<tr><td>条件</td><td><asp:CheckBox id="cbx_jqgz" runat="server" Text="近期关注"></asp:CheckBox>
		<asp:CheckBox id="cbx_ISSCHEDULE" runat="server" Text="收取费用"></asp:CheckBox>
		<asp:CheckBox id="cbx_ISPBUBLIC" runat="server" Text="公开"></asp:CheckBox></td></tr>
	<tr><td colspan="2"><input type="submit" id="Submit1" runat="server" value="查询" onclick="setSork();">
		<input type="button" value="返回" onclick="window.location='proceedingList.aspx'"></td></tr>
</table>
<asp:ListBox id="Listbox1" runat="server" Visible="false"></asp:ListBox>
</form>
</body></html>
