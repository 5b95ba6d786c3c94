<%@ Page language="c#" Codebehind="Linklist.aspx.cs" AutoEventWireup="false" Inherits="Admin.Linkxml.Linklist" %>
<%-- Page Admin.Linkxml.Linklist: 链接XML生成记录. --%>
<html><head><meta charset="utf-8"><title>链接XML生成记录</title><script src="../js/common.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>链接XML生成记录</h3>
<p><a href="LinkInfo.aspx">按日期段生成</a></p>
<asp:DataGrid id="grdBusLine" runat="server" AutoGenerateColumns="false" DataKeyField="IX_ID" CellPadding="3">
<Columns>
<asp:BoundColumn DataField="IX_DATE" HeaderText="日期"/>
<asp:BoundColumn DataField="IX_RESULTNAME" HeaderText="结果"/>
<asp:BoundColumn DataField="IX_CREATETIME" HeaderText="生成时间"/>
<asp:HyperLinkColumn Text="重新生成" DataNavigateUrlField="IX_DATE" DataNavigateUrlFormatString="LinkxmlProcees.aspx?ixdate={0}" HeaderText="操作"/>
</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server" Text="没有生成记录" Visible="false"/>
<bb:TPager id="TPager1" runat="server" PageSize="10"/>
<input type="hidden" id="Subject_ID" runat="server"/><input type="hidden" id="Subject_Name" runat="server"/>
</form>
<form method="get" action="LinkxmlProcees.aspx">
<p>生成某一天的链接XML：<input type="text" name="ixdate" size="12" placeholder="yyyy-MM-dd"> <input type="submit" value="生成"></p>
</form>
</body></html>
