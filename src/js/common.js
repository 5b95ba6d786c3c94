// Shared client script of the admin pages: functions the code-behind emits calls to, one block per module.
// GreenChannelManager: opens a small window (message, send-back reason, send message).
function winopen(url){ window.open(url, '_blank', 'width=640,height=480,resizable=yes,scrollbars=yes'); }
// Shared navigation after saving and delete confirmation of list pages.
// GoToNextPage(a, b): when a is a page (…aspx) asks whether to add another (stay on a) or go to the list b; otherwise shows message a (if any) and goes to b.
function GoToNextPage(a, b){
	if(/\.aspx(\?|$)/i.test(a)){ window.location = confirm('保存成功！是否继续添加？') ? a : b; return; }
	if(a && a != '') alert(a);
	window.location = b;
}
// InfoMrg: messages, dialogs and navigation used by the information pages.
function showMessage(msg){ alert(msg); }
var _dialogTarget = null;
function ShowDialog(url, width, height, modal, target){
	_dialogTarget = target;
	window.open(url, '_blank', 'width=' + width + ',height=' + height + ',resizable=yes,scrollbars=yes');
}
function openView(url){ if(url && url != '') window.open(url, '_blank'); }
function GoBack(url){ if(url && url != '' && url != '#') location.href = url; else history.back(); }
function del(){ return confirm('确定要删除所选的记录吗？'); }
// Message-and-go and delete confirmation, used only where no other definition of them is in this file.
if(typeof window.GoToNextPage != 'function') window.GoToNextPage = function(a, b){ if(a && a != '') alert(a); window.location = b; };
if(typeof window.del != 'function') window.del = function(){ return confirm('确定要删除所选的记录吗？'); };
// IE ran <script for=window event=onload> at window load; other browsers run it at once, where pages write it before
// their markup, so before this file has loaded. Those that call GoToNextPage run again once the page has loaded.
if(window.addEventListener) window.addEventListener('load', function(){
	var s = document.getElementsByTagName('script');
	for(var i = 0; i < s.length; i++){
		var e = s[i];
		if((e.getAttribute('for') || '').toLowerCase() == 'window' && (e.getAttribute('event') || '').toLowerCase().indexOf('onload') == 0
			&& e.text.indexOf('GoToNextPage') >= 0) eval(e.text);
	}
}, false);
// Client script shared by the admin site's pages (each module appends its shared functions).
function showById(id, visible){ var e = document.getElementById(id); if(e) e.style.display = visible ? '' : 'none'; }
