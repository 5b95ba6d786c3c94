<%@ Control language="c#" Codebehind="pubattach1.ascx.cs" AutoEventWireup="false" Inherits="Admin.InfoMrg.Pubattach1" %>
<input type="button" id="Button1" runat="server" value="附件"/>
