<%-- Stand-in for the directory server's admin page orgmanager/LeftTreeOrg.aspx (VerifyUrl). --%>
<%@ Page %><html><head><meta charset="utf-8"><title>部门</title></head><body>部门</body></html>
