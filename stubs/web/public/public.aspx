<%-- Stand-in for the public site page public/public.aspx (WebUrl). --%>
<%@ Page %><html><head><meta charset="utf-8"><title>公众参与</title></head><body>公众参与</body></html>
