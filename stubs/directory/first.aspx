<%-- Stand-in for the directory server's admin page first.aspx (VerifyUrl). --%>
<%@ Page %><html><head><meta charset="utf-8"><title>平台管理</title></head><body>平台管理</body></html>
