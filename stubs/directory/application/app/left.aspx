<%-- Stand-in for the directory server's admin page application/app/left.aspx (VerifyUrl). --%>
<%@ Page %><html><head><meta charset="utf-8"><title>应用</title></head><body>应用</body></html>
