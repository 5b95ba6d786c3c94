<%-- Stand-in for the public site page supervision/supervision.aspx (WebUrl). --%>
<%@ Page %><html><head><meta charset="utf-8"><title>监督投诉</title></head><body>监督投诉</body></html>
