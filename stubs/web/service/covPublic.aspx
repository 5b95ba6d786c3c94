<%-- Stand-in for the public site page service/covPublic.aspx (WebUrl). --%>
<%@ Page %><html><head><meta charset="utf-8"><title>便民服务</title></head><body>便民服务</body></html>
