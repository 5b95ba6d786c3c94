// Client script shared by the admin site's pages (each module appends its shared functions).
function showById(id, visible){ var e = document.getElementById(id); if(e) e.style.display = visible ? '' : 'none'; }
