// M06 (GreenChannelManager): opens a small window (message, send-back reason, send message).
function winopen(url){ window.open(url, '_blank', 'width=640,height=480,resizable=yes,scrollbars=yes'); }
// Client script shared by the admin site's pages (each module appends its shared functions).
function showById(id, visible){ var e = document.getElementById(id); if(e) e.style.display = visible ? '' : 'none'; }
