<%-- Stand-in for the public site page govopen/Index.aspx (WebUrl). --%>
<%@ Page %><html><head><meta charset="utf-8"><title>政务公开</title></head><body>政务公开</body></html>
