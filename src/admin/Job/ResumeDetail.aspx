<%@ Page language="c#" Codebehind="ResumeDetail.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.Job.ResumeDetail" %>
<%-- Page Admin.admin.Job.ResumeDetail: 个人简历详情. --%>
<html><head><meta charset="utf-8"><title>个人简历详情</title><script src="../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head runat="server" id="Head1"/>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>姓名</td><td><asp:TextBox id="txtRealName" runat="server" ReadOnly="true" /></td><td>国籍</td><td><asp:TextBox id="txtNationality" runat="server" ReadOnly="true" /></td></tr>
<tr><td>年龄</td><td><asp:TextBox id="txtAge" runat="server" ReadOnly="true" /></td><td>民族</td><td><asp:DropDownList id="ddlNation" runat="server"><asp:ListItem Value=""></asp:ListItem><asp:ListItem>汉族</asp:ListItem><asp:ListItem>回族</asp:ListItem><asp:ListItem>满族</asp:ListItem><asp:ListItem>蒙古族</asp:ListItem><asp:ListItem>壮族</asp:ListItem><asp:ListItem>藏族</asp:ListItem><asp:ListItem>维吾尔族</asp:ListItem><asp:ListItem>朝鲜族</asp:ListItem><asp:ListItem>其他</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>户籍</td><td><asp:TextBox id="txtDomicile" runat="server" ReadOnly="true" /></td><td>身高(cm)</td><td><asp:TextBox id="txtHeight" runat="server" ReadOnly="true" /></td></tr>
<tr><td>电话</td><td><asp:TextBox id="txtTelephone" runat="server" ReadOnly="true" /></td><td>电子邮件</td><td><asp:TextBox id="txtEmail" runat="server" ReadOnly="true" /></td></tr>
<tr><td>地址</td><td colspan="3"><asp:TextBox id="txtAddress" runat="server" ReadOnly="true" Width="400" /></td></tr>
<tr><th colspan="4">求职意向</th></tr>
<tr><td>人才类型</td><td><asp:DropDownList id="ddlTalentType" runat="server"><asp:ListItem Value=""></asp:ListItem><asp:ListItem>普通人才</asp:ListItem><asp:ListItem>中级人才</asp:ListItem><asp:ListItem>高级人才</asp:ListItem><asp:ListItem>应届毕业生</asp:ListItem></asp:DropDownList></td><td>工作性质</td><td><asp:DropDownList id="ddlJobType" runat="server"><asp:ListItem Value=""></asp:ListItem><asp:ListItem>全职</asp:ListItem><asp:ListItem>兼职</asp:ListItem><asp:ListItem>实习</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>应聘职位</td><td><asp:TextBox id="txtApplyPosition" runat="server" ReadOnly="true" /></td><td>工作年限</td><td><asp:TextBox id="txtWorkingLife" runat="server" ReadOnly="true" /></td></tr>
<tr><td>职位名称</td><td><asp:TextBox id="txtPositionName" runat="server" ReadOnly="true" /></td><td>希望工作地点</td><td><asp:TextBox id="txtHopeWorkAddress" runat="server" ReadOnly="true" /></td></tr>
<tr><td>到岗时间</td><td><asp:DropDownList id="ddlArrivedDate" runat="server"><asp:ListItem Value=""></asp:ListItem><asp:ListItem>随时</asp:ListItem><asp:ListItem>一周内</asp:ListItem><asp:ListItem>一个月内</asp:ListItem><asp:ListItem>三个月内</asp:ListItem></asp:DropDownList></td><td>期望月薪</td><td><asp:DropDownList id="ddlMonthlySalary" runat="server"><asp:ListItem Value=""></asp:ListItem><asp:ListItem>面议</asp:ListItem><asp:ListItem>1000元以下</asp:ListItem><asp:ListItem>1000-2000元</asp:ListItem><asp:ListItem>2000-3000元</asp:ListItem><asp:ListItem>3000-5000元</asp:ListItem><asp:ListItem>5000元以上</asp:ListItem></asp:DropDownList></td></tr>
<tr><th colspan="4">工作经历</th></tr><tr><td>时间</td><td>单位</td><td>职位</td><td>离职原因</td></tr>
<tr><td><asp:TextBox id="txtWorkTime1" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtCompany1" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtPositionName1" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtLeaveReason1" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:TextBox id="txtWorkTime2" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtCompany2" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtPositionName2" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtLeaveReason2" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:TextBox id="txtWorkTime3" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtCompany3" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtPositionName3" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtLeaveReason3" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:TextBox id="txtWorkTime4" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtCompany4" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtPositionName4" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtLeaveReason4" runat="server" ReadOnly="true" /></td></tr>
<tr><th colspan="4">教育背景</th></tr>
<tr><td>毕业学校</td><td><asp:TextBox id="txtSchool" runat="server" ReadOnly="true" /></td><td>学历</td><td><asp:DropDownList id="ddlEducation" runat="server"><asp:ListItem Value=""></asp:ListItem><asp:ListItem>初中</asp:ListItem><asp:ListItem>高中</asp:ListItem><asp:ListItem>中专</asp:ListItem><asp:ListItem>大专</asp:ListItem><asp:ListItem>本科</asp:ListItem><asp:ListItem>硕士</asp:ListItem><asp:ListItem>博士</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>毕业日期</td><td><kc:CalendarControl id="txtGraduateDate" runat="server" ReadOnly="true" /></td><td>专业类别</td><td><asp:TextBox id="txtProfessionalCategory" runat="server" ReadOnly="true" /></td></tr>
<tr><td>专业名称</td><td colspan="3"><asp:TextBox id="txtProfessionalName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>时间</td><td>学校</td><td>专业</td><td>证书</td></tr>
<tr><td><asp:TextBox id="txtEducateTime1" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtSchoolName1" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtProfessionName1" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtCertificate1" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:TextBox id="txtEducateTime2" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtSchoolName2" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtProfessionName2" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtCertificate2" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:TextBox id="txtEducateTime3" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtSchoolName3" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtProfessionName3" runat="server" ReadOnly="true" /></td><td><asp:TextBox id="txtCertificate3" runat="server" ReadOnly="true" /></td></tr>
<tr><th colspan="4">外语与能力</th></tr>
<tr><td>外语语种</td><td><asp:DropDownList id="ddlForeignLanguage" runat="server"><asp:ListItem Value=""></asp:ListItem><asp:ListItem>英语</asp:ListItem><asp:ListItem>日语</asp:ListItem><asp:ListItem>法语</asp:ListItem><asp:ListItem>德语</asp:ListItem><asp:ListItem>俄语</asp:ListItem><asp:ListItem>其他</asp:ListItem></asp:DropDownList></td><td>外语水平</td><td><asp:DropDownList id="ddlLanguageLevel" runat="server"><asp:ListItem Value=""></asp:ListItem><asp:ListItem>一般</asp:ListItem><asp:ListItem>良好</asp:ListItem><asp:ListItem>熟练</asp:ListItem><asp:ListItem>精通</asp:ListItem><asp:ListItem>英语四级</asp:ListItem><asp:ListItem>英语六级</asp:ListItem><asp:ListItem>英语专业八级</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>工作能力</td><td colspan="3"><asp:TextBox id="txtWorkAbility" runat="server" ReadOnly="true" TextMode="MultiLine" Rows="4" Columns="70" /></td></tr>
<tr><td>详细介绍</td><td colspan="3"><asp:TextBox id="txtDetailIntro" runat="server" ReadOnly="true" TextMode="MultiLine" Rows="4" Columns="70" /></td></tr>
</table>
<p><asp:Button id="btnPass" runat="server" Text="审核通过" /> <asp:Button id="btnNoPass" runat="server" Text="审核不通过" /> <input type="button" value="返回" onclick="location.href='ResumeList.aspx'"></p>
</form>
</body></html>
