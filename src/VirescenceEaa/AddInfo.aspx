<%@ Page language="c#" Codebehind="AddInfo.aspx.cs" AutoEventWireup="false" Inherits="Admin.VirescenceEaa.AddInfo" %>
<%-- Page Admin.VirescenceEaa.AddInfo: 绿化行政审批. --%>
<html><head><meta charset="utf-8"><title>绿化行政审批</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:head id="Head1" runat="server"/>
<table border="1" cellpadding="3" cellspacing="0" width="100%">
	<tr><td>标题</td><td><asp:TextBox id="txtVE_Title" runat="server" Width="400"/><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtVE_Title" ErrorMessage="请输入标题" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>项目名称</td><td><asp:TextBox id="txtVE_ProjName" runat="server" Width="400"/><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtVE_ProjName" ErrorMessage="请输入项目名称" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>申请单位</td><td><asp:TextBox id="txtVE_Unit" runat="server" Width="400"/><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="txtVE_Unit" ErrorMessage="请输入申请单位" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>联系人</td><td><asp:TextBox id="txtVE_LinkMan" runat="server"/><asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="txtVE_LinkMan" ErrorMessage="请输入联系人" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>联系电话</td><td><asp:TextBox id="txtVE_Tel" runat="server"/><asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="txtVE_Tel" ErrorMessage="请输入联系电话" Display="Dynamic">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtVE_Tel" ValidationExpression="[0-9\-]{7,20}" ErrorMessage="联系电话格式不正确" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
	<tr><td>联系地址</td><td><asp:TextBox id="txtVE_Address" runat="server" Width="400"/><asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="txtVE_Address" ErrorMessage="请输入联系地址" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>申请事项</td><td><asp:TextBox id="txtVE_Proceeding" runat="server" Width="400"/><asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="txtVE_Proceeding" ErrorMessage="请输入申请事项" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>事项地点</td><td><asp:TextBox id="txtVE_ProceedingAddress" runat="server" Width="400"/><asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="txtVE_ProceedingAddress" ErrorMessage="请输入事项地点" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>申请理由</td><td><asp:TextBox id="txtVE_Excuse" runat="server" TextMode="MultiLine" Rows="4" Width="400"/><asp:RequiredFieldValidator id="RequiredFieldValidator9" runat="server" ControlToValidate="txtVE_Excuse" ErrorMessage="请输入申请理由" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>受理时间</td><td><bbtime:DatePicker id="txtVE_AcceptTime" runat="server"/><asp:RequiredFieldValidator id="RequiredFieldValidator10" runat="server" ControlToValidate="txtVE_AcceptTime" ErrorMessage="请输入受理时间" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>受理人</td><td><asp:TextBox id="txtVE_AcceptMan" runat="server"/><asp:RequiredFieldValidator id="RequiredFieldValidator11" runat="server" ControlToValidate="txtVE_AcceptMan" ErrorMessage="请输入受理人" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>批文号</td><td><asp:TextBox id="txtVE_FiatNumber" runat="server"/><asp:RequiredFieldValidator id="RequiredFieldValidator12" runat="server" ControlToValidate="txtVE_FiatNumber" ErrorMessage="请输入批文号" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>答复内容</td><td><asp:TextBox id="txtVE_RestoreContent" runat="server" TextMode="MultiLine" Rows="4" Width="400"/><asp:RequiredFieldValidator id="RequiredFieldValidator13" runat="server" ControlToValidate="txtVE_RestoreContent" ErrorMessage="请输入答复内容" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
</table>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="true"/>
<asp:Button id="btnInsert" runat="server" Text="添加" Visible="false"/>
<asp:Button id="btnUpdate" runat="server" Text="保存" Visible="false"/>
<asp:Button id="Button2" runat="server" Text="返回" CausesValidation="false" UseSubmitBehavior="false" OnClientClick="location.href='InfoList.aspx';return false;"/>
</form>
</body></html>
