<%-- Stand-in for the directory server's admin page usermanager/LeftTreeUser.aspx (VerifyUrl). --%>
<%@ Page %><html><head><meta charset="utf-8"><title>用户</title></head><body>用户</body></html>
