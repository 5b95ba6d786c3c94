<%-- Stand-in for the public site page overview/overview.aspx (WebUrl). --%>
<%@ Page %><html><head><meta charset="utf-8"><title>区情概况</title></head><body>区情概况</body></html>
