<%@ Page language="c#" Codebehind="AddInfo_infoopen.aspx.cs" AutoEventWireup="false" Inherits="Admin.InfoMrg.AddInfo_infoopen" %>
<%-- Page Admin.InfoMrg.AddInfo_infoopen: 信息发布. --%>
<html><head><meta charset="utf-8"><title>信息发布</title><script src="../js/common.js"></script>
<script>
function SaveContent(){
	if(window.syncZT) syncZT();
	var t=document.getElementById('txtTITLE');
	if(t && t.value.replace(/\s/g,'')==''){ showMessage('请输入标题！'); t.focus(); return false; }
	var d=['txtStartTIME','txtCREATETIME','txtSEQUENCEDate','txtUIWebDate'];
	for(var i=0;i<d.length;i++){ var e=document.getElementById(d[i]); if(e && !e.disabled && isNaN(Date.parse(e.value.replace(/-/g,'/')))){ showMessage('请输入正确的日期（yyyy-MM-dd）！'); e.focus(); return false; } }
	var s=document.getElementById('txtSEQUENCE');
	if(s && !/^-?\d+$/.test(s.value)){ showMessage('排序号必须是整数！'); s.focus(); return false; }
	return true;
}
// ZTList answers into txtZT/hiddenZT/txtWT of this window; copied into the pickers when the window regains focus and on save.
function syncZT(){
	var zt=document.getElementById('txtZT'), zid=document.getElementById('hiddenZT'), wt=document.getElementById('txtWT');
	if(zid && zid.value!=''){ document.getElementById('SBtnZT_t').value=zt.value; document.getElementById('SBtnZT_v').value=zid.value; zt.value=''; zid.value=''; }
	if(wt && wt.value!=''){ var w=wt.value.replace(/,$/,''); document.getElementById('SBtnWT_t').value=w; document.getElementById('SBtnWT_v').value=w; wt.value=''; }
}
window.onfocus=syncZT;
function IsUpdateHtml(){
	if(!SaveContent()) return false;
	var h=document.getElementById('hiUpdateHtml');
	if(h) h.value = confirm('是否同时更新已生成的静态页面？') ? 'true' : 'false';
	return true;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<input type="hidden" id="SubjectID" runat="server"/>
<input type="hidden" id="SubjectName" runat="server"/>
<input type="hidden" id="Code" runat="server"/>
<input type="hidden" id="SHOW_TYPE" runat="server"/>
<input type="hidden" id="hidRefUrl" runat="server"/>
<input type="hidden" id="ContentID" runat="server"/>
<input type="hidden" id="Need_WaterMark" runat="server"/>
<input type="hidden" id="hiUpdateHtml" runat="server"/>
<input type="hidden" id="Hidden1" runat="server"/>
<input type="hidden" id="hidCreateHtmlFlag" runat="server"/>
<h3>信息发布</h3>
<fieldset id="fieldset1" runat="server"><legend>基本信息</legend>
<table id="Table1" runat="server" border="0" cellpadding="3" width="100%">
<tr><td width="110">标题*</td><td><asp:TextBox id="txtTITLE" runat="server" Columns="60"/>
 字号<asp:DropDownList id="main_title_size" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3" Selected="true">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem></asp:DropDownList>
 颜色<asp:TextBox id="mainTitleColor" runat="server" Columns="8"/></td></tr>
<tr><td>副标题</td><td><asp:TextBox id="txtSubTITLE" runat="server" Columns="60"/>
 字号<asp:DropDownList id="vice_title_size" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2" Selected="true">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem></asp:DropDownList>
 颜色<asp:TextBox id="viceTitleColor" runat="server" Columns="8"/></td></tr>
<tr><td>链接方式</td><td><asp:RadioButton id="RadioButton1" runat="server" GroupName="LinkWithMainTitle" Text="链接在主标题" Checked="true"/> <asp:RadioButton id="Radiobutton2" runat="server" GroupName="LinkWithMainTitle" Text="链接在副标题"/></td></tr>
<tr><td>所属栏目</td><td><bbsel:SelectButton id="txtSubjectIDs" runat="server"/></td></tr>
<tr><td>作者</td><td><bbsel:SelectButton id="SelectChecker" runat="server" DialogUrl="AuthorTree.aspx"/><asp:TextBox id="tbAuthor" runat="server" Visible="false"/></td></tr>
<tr><td>关键字</td><td><asp:TextBox id="txtKEYWORDS" runat="server" Columns="50"/> <asp:Button id="ButKey" runat="server" Text="选择关键字" CausesValidation="false"/></td></tr>
<tr><td>链接地址</td><td><asp:TextBox id="txtURL" runat="server" Columns="50"/>
 <asp:RegularExpressionValidator id="urlValidator" runat="server" ControlToValidate="txtURL" ValidationExpression="^(https?|ftp)://.+$" ErrorMessage="链接地址格式不正确" Display="Dynamic"/></td></tr>
<tr><td>来源</td><td><asp:TextBox id="txtSOURCE" runat="server"/></td></tr>
<tr><td>生效日期*</td><td><asp:TextBox id="txtStartTIME" runat="server"/> 失效日期 <asp:TextBox id="txtEndTIME" runat="server"/></td></tr>
<tr><td>创建日期*</td><td><asp:TextBox id="txtCREATETIME" runat="server"/></td></tr>
<tr><td>排序号*</td><td><asp:TextBox id="txtSEQUENCE" runat="server" Text="0" Columns="6"/> 排序日期 <asp:TextBox id="txtSEQUENCEDate" runat="server"/></td></tr>
<tr><td>页面显示日期</td><td><asp:TextBox id="txtUIWebDate" runat="server"/> 静态页生成时间 <asp:TextBox id="txtHtmlCreateTime" runat="server"/></td></tr>
<tr><td>属性</td><td><asp:CheckBox id="check_FOCUS_FLAG" runat="server" Text="焦点信息"/>
 <asp:RadioButtonList id="ct_newskind" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">文字信息</asp:ListItem><asp:ListItem Value="2">图片信息</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<table border="0" cellpadding="3" width="100%">
<tr><td>内容</td><td><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="15" Columns="80"/></td></tr>
</table>
</fieldset>
<fieldset id="FieldsetInfoOpen" runat="server"><legend>政府信息公开</legend>
<table border="0" cellpadding="3" width="100%">
<tr><td width="110">索引号</td><td><asp:TextBox id="txtIndexNo" runat="server"/> 文件名称 <asp:TextBox id="txtFileName" runat="server" Columns="40"/></td></tr>
<tr><td colspan="2"><input type="hidden" id="txtZT"/><input type="hidden" id="hiddenZT"/><input type="hidden" id="txtWT"/></td></tr>
<tr><td>内容主题</td><td><bbsel:SelectButton id="SBtnZT" runat="server" DialogUrl="../admin/InfoMrg/ZTList.aspx?type=zt"/></td></tr>
<tr><td>文体</td><td><bbsel:SelectButton id="SBtnWT" runat="server" DialogUrl="../admin/InfoMrg/ZTList.aspx?type=wt"/></td></tr>
<tr><td>所属机构</td><td><bbsel:SelectButton id="SBtnITB" runat="server" DialogUrl="../infoMap.aspx"/></td></tr>
</table>
</fieldset>
<table id="publicInfo" runat="server" border="0" cellpadding="3" width="100%">
<tr><td width="110">索取号</td><td><asp:TextBox id="txtSerialNo" runat="server"/> 文号 <asp:TextBox id="txtFileNo" runat="server"/></td></tr>
<tr><td>公开类型</td><td><asp:DropDownList id="ddl_OpenType" runat="server"/> 载体类型 <asp:DropDownList id="ddl_FileType" runat="server"/> 记录形式 <asp:DropDownList id="ddl_RecordType" runat="server"/></td></tr>
<tr><td>备注</td><td><asp:TextBox id="txtMemo" runat="server" Columns="60"/></td></tr>
</table>
<fieldset id="Fieldset4" runat="server"><legend>附件</legend>
<bbup:MultiFileUpload id="MultiFileUpload1" runat="server"/>
<p><asp:CheckBox id="chkBreviary" runat="server" Text="生成缩略图"/> 缩略图尺寸
<asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="100,75">100×75</asp:ListItem><asp:ListItem Value="160,120">160×120</asp:ListItem><asp:ListItem Value="200,150">200×150</asp:ListItem></asp:DropDownList></p>
<table id="pubattach" runat="server" border="1" cellpadding="3" visible="false">
<tr><td>
<asp:Repeater id="rpList" runat="server">
<HeaderTemplate><table border="0" cellpadding="2"><tr><th>序号</th><th>文件名</th><th>类型</th><th>大小</th><th>删除</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# DataBinder.Eval(Container.DataItem, "No") %></td><td><%# DataBinder.Eval(Container.DataItem, "FILENAME") %></td><td><%# DataBinder.Eval(Container.DataItem, "Type") %></td><td><%# DataBinder.Eval(Container.DataItem, "Size") %><%# DataBinder.Eval(Container.DataItem, "Kind") %></td>
<td><asp:CheckBox id="del" runat="server"/><input type="hidden" id="pubattachID" runat="server" value='<%# DataBinder.Eval(Container.DataItem, "pubattachID") %>'/></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
</td></tr>
</table>
</fieldset>
<table id="ContentTable" runat="server" border="0" cellpadding="3" visible="false">
<tr><td>审核意见</td><td><asp:TextBox id="AuditContent" runat="server" TextMode="MultiLine" Rows="4" Columns="60"/></td></tr>
</table>
<p>
<asp:Button id="BtnAdd" runat="server" Text="保存" Visible="false" OnClientClick="return SaveContent();"/>
<asp:Button id="BtnAddToHtml" runat="server" Text="保存并发布" Visible="false"/>
<asp:Button id="btnAddBrows" runat="server" Text="发布并浏览" Visible="false"/>
<asp:Button id="btnSave" runat="server" Text="保存修改" Visible="false" OnClientClick="return SaveContent('');"/>
<asp:Button id="BtnNextAdd" runat="server" Text="修改并发布" Visible="false" OnClientClick="return IsUpdateHtml();"/>
<asp:Button id="BtnPastCheck" runat="server" Text="审批通过" Visible="false"/>
<asp:Button id="BtnPastAudit" runat="server" Text="审核通过" Visible="false"/>
<asp:Button id="BtnBackModify" runat="server" Text="退回修改" Visible="false"/>
<asp:Button id="BtnCancelPublish" runat="server" Text="取消发布" Visible="false"/>
<asp:Button id="BtnDelete" runat="server" Text="删除" Visible="false" CausesValidation="false" OnClientClick="return confirm('确定删除该信息吗？');"/>
<asp:Button id="BtnClear" runat="server" Text="清空" Visible="false" CausesValidation="false"/>
<input type="button" value="返回" onclick="GoBack(document.getElementById('hidRefUrl').value)"/>
</p>
</form>
</body></html>
