// M06 (GreenChannelManager): opens a small window (message, send-back reason, send message).
function winopen(url){ window.open(url, '_blank', 'width=640,height=480,resizable=yes,scrollbars=yes'); }
