<%-- Stand-in for the public site page Portal/index.aspx (WebUrl). --%>
<%@ Page %><html><head><meta charset="utf-8"><title>门户首页</title></head><body>门户首页</body></html>
