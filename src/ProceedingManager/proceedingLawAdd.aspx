<%@ Page language="c#" Codebehind="proceedingLawAdd.aspx.cs" AutoEventWireup="false" Inherits="Admin.ProceedingManager.ProceedingLawAdd" %>
<%-- Page Admin.ProceedingManager.ProceedingLawAdd: 添加事项的法律法规. --%>
<html><head><meta charset="utf-8"><title>添加事项的法律法规</title><script src="../js/common.js"></script>
<script>
// selectedContent carries each chosen article id followed by ';' (as the common work lists do).
function setContent(){var l=document.getElementById('lbxcontent'),v=[];for(var i=0;i<l.options.length;i++)if(l.options[i].selected)v.push(l.options[i].value);
if(v.length==0){alert('请选择法律法规');return false;}document.getElementById('selectedContent').value=v.join(';')+';';return true;}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>添加事项的法律法规</h3>
<input type="hidden" id="selectedContent" name="selectedContent">
<table border="1" cellspacing="0" cellpadding="4">
	<tr><td>事项名称</td><td><asp:TextBox id="txt_procName" runat="server" Width="400px" ReadOnly="true"></asp:TextBox></td></tr>
	<tr><td>栏目</td><td><asp:DropDownList id="ddl_category" runat="server"></asp:DropDownList>
		标题 <input type="text" id="title" runat="server">
		<asp:ImageButton id="ImageButton1" runat="server" AlternateText="查找" ImageUrl="../skin/skin1/images/search.gif"></asp:ImageButton></td></tr>
	<tr><td>法律法规</td><td><asp:ListBox id="lbxcontent" runat="server" Rows="12" Width="400px" SelectionMode="Multiple"></asp:ListBox></td></tr>
	<tr><td colspan="2"><input type="submit" id="Submit2" runat="server" value="保存" onclick="if(!setContent())return false;">
		<input type="button" id="Submit1" runat="server" value="返回" onclick="window.location='ProceedLawInfo.aspx'+window.location.search">
	</td></tr>
</table>
</form>
</body></html>
