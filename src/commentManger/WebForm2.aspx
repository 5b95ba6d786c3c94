<%@ Page language="c#" Codebehind="WebForm2.aspx.cs" AutoEventWireup="false" Inherits="Admin.commentManger.WebForm2" %>
<%-- Page Admin.commentManger.WebForm2: 选项输入测试. --%>
<html><head><meta charset="utf-8"><title>选项输入测试</title><script src="../js/common.js"></script>
<script>
// Hidden1 lists the names of the boxes added here after three leading entries and ends with a comma (Button5 reads entries 3 .. n-2).
var itemNo = 0;
function addItem(){
	itemNo++;
	var name = 'item' + itemNo;
	var d = document.createElement('div');
	d.innerHTML = '选项' + itemNo + '：<input type="text" name="' + name + '">';
	document.getElementById('newItems').appendChild(d);
	document.getElementById('Hidden1').value += name + ',';
}
window.addEventListener('load', function(){ document.getElementById('Hidden1').value = 'a,b,c,'; }, false);
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>选项输入测试</h3>
<input type="hidden" id="Hidden1" runat="server"/>
<p><asp:Label id="Label1" runat="server" Text="名称"/> <asp:TextBox id="TextName" runat="server"/></p>
<p><asp:Label id="Label2" runat="server" Text="内容"/> <input type="text" id="aa1" runat="server"/> <input type="text" name="aa2"/></p>
<div id="newItems"></div>
<input type="button" value="增加选项" onclick="addItem()"/>
<p><asp:TextBox id="TextBox1" runat="server"/> <asp:TextBox id="TextBox2" runat="server"/></p>
<input type="button" id="Save" runat="server" value="保存"/>
<input type="button" id="DeleteBtn" runat="server" value="删除"/>
<asp:Button id="Button2" runat="server" Text="取消"/>
<asp:Button id="Button5" runat="server" Text="显示选项"/>
<asp:Button id="Button6" runat="server" Text="读取问题"/>
</form>
</body></html>
