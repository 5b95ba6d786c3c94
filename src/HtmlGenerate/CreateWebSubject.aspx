<%@ Page language="c#" Codebehind="CreateWebSubject.aspx.cs" AutoEventWireup="false" Inherits="Admin.HtmlGenerate.CreateWebSubject" %>
<%-- Page Admin.HtmlGenerate.CreateWebSubject: 生成网站首页及频道首页. --%>
<html><head><meta charset="utf-8"><title>生成网站首页及频道首页</title><script src="../js/common.js"></script>
<script>
function Check(){ return confirm('确定生成网站首页、各频道首页和图片新闻XML吗？'); }
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>生成网站首页及频道首页</h3>
<p>从前台网站（WebUrl）取回首页和各频道首页另存为静态页面，并生成图片新闻 xml/img.xml。</p>
<p><asp:Button id="btnStart" runat="server" Text="开始生成" OnClientClick="return Check();"/><asp:Button id="Button1" runat="server" Text="直接生成" Visible="false" OnClientClick="return Check();"/></p>
<asp:Label id="Label1" runat="server"/>
<input type="hidden" id="hidCreateStatus" runat="server" value="0"/>
<script>
var st = document.getElementById('hidCreateStatus').value;
if(st == '1') setTimeout(function(){ window.location.href = window.location.pathname; }, 3000);
else if(st == '2') alert('生成完毕');
</script>
</form>
</body></html>
