<%-- Stand-in for the net-event system's sign-in page system/app/autologin.jsp (NetEventRootUrl): sends the browser back to url with isLogin set. --%>
<% Response.Redirect(Request.QueryString["url"] + "?isLogin=1"); %>
