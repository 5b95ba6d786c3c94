// M02 (InfoMrg): messages, dialogs and navigation used by the information pages.
function showMessage(msg){ alert(msg); }
var _dialogTarget = null;
function ShowDialog(url, width, height, modal, target){
	_dialogTarget = target;
	window.open(url, '_blank', 'width=' + width + ',height=' + height + ',resizable=yes,scrollbars=yes');
}
function openView(url){ if(url && url != '') window.open(url, '_blank'); }
function GoBack(url){ if(url && url != '' && url != '#') location.href = url; else history.back(); }
function del(){ return confirm('确定要删除所选的记录吗？'); }
// Client script shared by the admin site's pages (each module appends its shared functions).
function showById(id, visible){ var e = document.getElementById(id); if(e) e.style.display = visible ? '' : 'none'; }
