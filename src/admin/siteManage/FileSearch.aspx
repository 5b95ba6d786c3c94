<%@ Page language="c#" Codebehind="FileSearch.aspx.cs" AutoEventWireup="false" Inherits="Admin.admin.siteManage.FileSearch" %>
<%-- Page Admin.admin.siteManage.FileSearch: 文件查找. --%>
<html><head><meta charset="utf-8"><title>文件查找</title><script src="../../js/common.js"></script></head>
<body>
<p>文件查找：在下方输入文件名查询网站生成的页面。</p>
<iframe name="SiteMrg" src="../../siteManage/FileManageList.aspx" width="100%" height="600" frameborder="0"></iframe>
</body></html>
