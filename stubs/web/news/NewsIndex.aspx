<%-- Stand-in for the public site page news/NewsIndex.aspx (WebUrl). --%>
<%@ Page %><html><head><meta charset="utf-8"><title>网站首页</title></head><body>网站首页</body></html>
