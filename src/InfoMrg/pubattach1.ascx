<%@ Control language="c#" Codebehind="pubattach1.ascx.cs" AutoEventWireup="false" Inherits="Admin.InfoMrg.Pubattach1" %>
<%-- User control Admin.InfoMrg.Pubattach1: the attachment button of the information pages. --%>
<input type="button" id="Button1" runat="server" value="附件"/>
