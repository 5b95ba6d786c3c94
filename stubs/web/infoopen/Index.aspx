<%-- Stand-in for the public site page infoopen/Index.aspx (WebUrl). --%>
<%@ Page %><html><head><meta charset="utf-8"><title>信息公开</title></head><body>信息公开</body></html>
