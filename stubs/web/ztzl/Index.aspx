<%-- Stand-in for the public site page ztzl/Index.aspx (WebUrl). --%>
<%@ Page %><html><head><meta charset="utf-8"><title>专题专栏</title></head><body>专题专栏</body></html>
