<%-- Stand-in for the net-event system page system/app/left1.jsp (NetEventRootUrl). --%>
<%@ Page %><html><head><meta charset="utf-8"><title>网上活动</title></head><body>网上活动</body></html>
