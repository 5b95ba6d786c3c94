<%@ Page language="c#" Codebehind="proceedingAdd.aspx.cs" AutoEventWireup="false" Inherits="Admin.ProceedingManager.ProceedingAdd" %>
<%-- Page Admin.ProceedingManager.ProceedingAdd: 添加办事事项. --%>
<html><head><meta charset="utf-8"><title>添加办事事项</title><script src="../js/common.js"></script>
<script>
function pickAdd(src){var sel=document.getElementById('LbxSel');for(var i=0;i<src.options.length;i++){var o=src.options[i];if(!o.selected)continue;var dup=false;for(var j=0;j<sel.options.length;j++)if(sel.options[j].value==o.value)dup=true;if(!dup)sel.options.add(new Option(o.text,o.value));o.selected=false;}}
function SelectOne(){pickAdd(document.getElementById('LbxO1'));pickAdd(document.getElementById('LbxO2'));}
function DelOne(){var sel=document.getElementById('LbxSel');for(var i=sel.options.length-1;i>=0;i--)if(sel.options[i].selected)sel.remove(i);}
// getSork carries 'undefined' followed by each chosen common work id and ';' (the page drops the first nine characters).
// Checks the entries the page converts to numbers and the choices it needs, then fills getSork.
function needText(id,msg){if(document.getElementById(id).value.replace(/^\s+|\s+$/g,'')==''){alert(msg);return false;}return true;}
function needNum(id,msg){if(!/^\d{1,9}$/.test(document.getElementById(id).value)){alert(msg);return false;}return true;}
function setSork(){if(!needText('txt_ProcName','请输入事项名称')||!needNum('txt_ProctimeLimit','承诺时限只能是数字')||!needNum('txt_PR_SEQUENCE','排序号只能是数字')||!needNum('txt_PR_BROWSENUM','浏览次数只能是数字'))return false;if(document.getElementById("SelectButton1_v").value==""||document.getElementById("Selectbutton2_v").value==""){alert("请选择所属部门和办理部门");return false;}var sel=document.getElementById("LbxSel");if(sel.options.length==0){alert('请选择公共事务');return false;}var s='undefined';for(var i=0;i<sel.options.length;i++)s+=sel.options[i].value+';';document.getElementById('getSork').value=s;return true;}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>添加办事事项</h3>
<input type="hidden" id="getSork" runat="server">
<table border="1" cellspacing="0" cellpadding="4" width="100%">
	<tr><td width="150">事项名称</td><td><asp:TextBox id="txt_ProcName" runat="server" Width="400px" MaxLength="500"></asp:TextBox></td></tr>
	<tr><td>所属部门</td><td><bbsel:SelectButton id="SelectButton1" runat="server" DialogUrl="AllDeptCentralismTree.aspx" Width="300px"></bbsel:SelectButton></td></tr>
	<tr><td>办理部门</td><td><bbsel:SelectButton id="Selectbutton2" runat="server" DialogUrl="xhDeptCentralismTree.aspx" Width="300px"></bbsel:SelectButton></td></tr>
	<tr><td>受理科室</td><td><asp:TextBox id="txt_ProcDeptName" runat="server" Width="300px"></asp:TextBox></td></tr>
	<tr><td>联系电话</td><td><asp:TextBox id="txt_tel" runat="server" Width="200px"></asp:TextBox></td></tr>
	<tr><td>承诺时限(天)</td><td><asp:TextBox id="txt_ProctimeLimit" runat="server" Width="80px"></asp:TextBox></td></tr>
	<tr><td>事项分类</td><td><asp:DropDownList id="ddl_SortWork" runat="server"></asp:DropDownList></td></tr>
	<tr><td>服务对象</td><td>个人 <asp:DropDownList id="ddl_people" runat="server"></asp:DropDownList>
		企业 <asp:DropDownList id="ddl_company" runat="server"></asp:DropDownList></td></tr>
	<tr><td>公共事务</td><td>
		<table><tr>
			<td valign="top">市民服务<br><asp:ListBox id="LbxO1" runat="server" Rows="8" Width="200px" SelectionMode="Multiple"></asp:ListBox><div id="divObj1" style="visibility:hidden">双击选入</div></td>
			<td valign="top">企业服务<br><asp:ListBox id="LbxO2" runat="server" Rows="8" Width="200px" SelectionMode="Multiple"></asp:ListBox><div id="divObj3" style="visibility:hidden">双击选入</div></td>
			<td valign="top">已选<br><asp:ListBox id="LbxSel" runat="server" Rows="8" Width="200px" SelectionMode="Multiple"></asp:ListBox><div id="divObj2" style="visibility:hidden">双击移除</div></td>
		</tr></table></td></tr>
	<tr><td>语言</td><td><asp:RadioButton id="rtbChina" runat="server" GroupName="lang" Text="中文" Checked="true"></asp:RadioButton>
		<asp:RadioButton id="rtbEnglish" runat="server" GroupName="lang" Text="英文"></asp:RadioButton></td></tr>
	<tr><td>事项类型</td><td><asp:RadioButton id="rtbType1" runat="server" GroupName="kind" Text="行政许可" Checked="true"></asp:RadioButton>
		<asp:RadioButton id="rtbType2" runat="server" GroupName="kind" Text="行政处罚"></asp:RadioButton>
		<asp:RadioButton id="rtbType3" runat="server" GroupName="kind" Text="行政强制"></asp:RadioButton>
		<asp:RadioButton id="rtbType4" runat="server" GroupName="kind" Text="一般办事"></asp:RadioButton></td></tr>
	<tr><td>事项属性</td><td>
		<asp:CheckBox id="cbx_pr_isaccept" runat="server" Text="受理"></asp:CheckBox>
		<asp:CheckBox id="cbx_pr_isSchedule" runat="server" Text="收取费用"></asp:CheckBox>
		<asp:CheckBox id="cbx_isInvestor" runat="server" Text="投资项目"></asp:CheckBox>
		<asp:CheckBox id="cbx_isTravel" runat="server" Text="出国办事"></asp:CheckBox>
		<asp:CheckBox id="cbx_isCommon" runat="server" Text="公共类"></asp:CheckBox>
		<asp:CheckBox id="cbxjqgz" runat="server" Text="近期关注"></asp:CheckBox>
		<asp:CheckBox id="cbx_Ispublic" runat="server" Text="公开" Checked="true"></asp:CheckBox></td></tr>
	<tr><td>事项网址</td><td><asp:TextBox id="txt_Procurl" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>事项APID</td><td><asp:TextBox id="txt_procapid" runat="server" Width="200px"></asp:TextBox></td></tr>
	<tr><td>在线办事接口</td><td><asp:TextBox id="txt_procworkonlineurl" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>办件查询接口</td><td><asp:TextBox id="txt_procstatesearchurl" runat="server" Width="400px"></asp:TextBox></td></tr>
	<tr><td>排序号</td><td><asp:TextBox id="txt_PR_SEQUENCE" runat="server" Width="80px">0</asp:TextBox></td></tr>
	<tr><td>浏览次数</td><td><asp:TextBox id="txt_PR_BROWSENUM" runat="server" Width="80px">0</asp:TextBox></td></tr>
	<tr><td>办事指南</td><td><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="6" Width="100%"></asp:TextBox></td></tr>
	<tr><td>事项概述</td><td><asp:TextBox id="txtContent1" runat="server" TextMode="MultiLine" Rows="4" Width="100%"></asp:TextBox></td></tr>
	<tr><td>注意事项</td><td><asp:TextBox id="txtContent2" runat="server" TextMode="MultiLine" Rows="4" Width="100%"></asp:TextBox></td></tr>
	<tr><td>附件</td><td><bbup:MultiFileUpload id="MultiFileUpload1" runat="server"></bbup:MultiFileUpload></td></tr>
	<tr><td>样表</td><td><bbup:MultiFileUpload id="Multifileupload2" runat="server"></bbup:MultiFileUpload></td></tr>
	<tr><td colspan="2"><input type="submit" id="Submit1" runat="server" value="保存" onclick="if(!setSork())return false;">
		<input type="button" value="返回" onclick="window.location='proceedingList.aspx'"></td></tr>
</table>
<asp:Panel id="pnlUnused" runat="server" Visible="false">
	<asp:DropDownList id="DropDownList1" runat="server"></asp:DropDownList>
	<asp:DropDownList id="DropDownList2" runat="server"></asp:DropDownList>
	<asp:DropDownList id="DropDownList4" runat="server"></asp:DropDownList>
	<asp:RadioButton id="rtbAttriblt1" runat="server" GroupName="attr"></asp:RadioButton>
	<asp:RadioButton id="rtbAttriblt3" runat="server" GroupName="attr"></asp:RadioButton>
	<asp:RadioButton id="RadioButton5" runat="server" GroupName="attr"></asp:RadioButton>
	<asp:TextBox id="Textbox1" runat="server"></asp:TextBox>
	<asp:TextBox id="Textbox5" runat="server"></asp:TextBox>
	<asp:TextBox id="Textbox9" runat="server"></asp:TextBox>
	<asp:TextBox id="Textbox10" runat="server"></asp:TextBox>
	<asp:TextBox id="Textbox11" runat="server"></asp:TextBox>
	<asp:TextBox id="Textbox12" runat="server"></asp:TextBox>
	<table>
		<tr id="dept1" runat="server"><td><asp:DropDownList id="ddl_dept1" runat="server"></asp:DropDownList></td></tr>
		<tr id="dept2" runat="server"><td><asp:DropDownList id="ddl_dept2" runat="server"></asp:DropDownList></td></tr>
	</table>
</asp:Panel>
</form>
</body></html>
