<%-- Stand-in for the public site page service/newIndex.aspx (WebUrl). --%>
<%@ Page %><html><head><meta charset="utf-8"><title>网上服务</title></head><body>网上服务</body></html>
