<%@ Page language="c#" Codebehind="DataImport_lhj.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.dataImport_lhj.DataImport_lhj" %>
<%-- Page Admin.admin.dataImport_lhj.DataImport_lhj: 数据导入. --%>
<html><head><meta charset="utf-8"><title>数据导入</title><script src="../../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<p>绿化申请数据导入：选择导出的制表符分隔文本文件（第一行为标题，第1列网上受理编号，第25列业务状态；只导入“办理完成”且未导入过的记录）。</p>
<p><input type="file" id="fileUploadFile" runat="server"/> <asp:Button id="success" runat="server" Text="导入"/></p>
<p><a href="../../VirescenceEaa/InfoList.aspx">查看已导入的申请</a></p>
</form>
</body></html>
