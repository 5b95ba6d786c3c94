// M05: shared navigation after saving and delete confirmation of list pages.
// GoToNextPage(a, b): when a is a page (…aspx) asks whether to add another (stay on a) or go to the list b; otherwise shows message a (if any) and goes to b.
function GoToNextPage(a, b){
	if(/\.aspx(\?|$)/i.test(a)){ window.location = confirm('保存成功！是否继续添加？') ? a : b; return; }
	if(a && a != '') alert(a);
	window.location = b;
}
function del(){ return confirm('确定要删除所选的记录吗？'); }
// Client script shared by the admin site's pages (each module appends its shared functions).
function showById(id, visible){ var e = document.getElementById(id); if(e) e.style.display = visible ? '' : 'none'; }
