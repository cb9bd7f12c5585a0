// Stand-in for the trading terminal's order entry, which sends orders to the exchanges and is
// not part of this project. It shows, at the top of the page, the order that the NFO page hands
// it, every argument in order, and returns false so that no postback follows.
function PopulateScrip() {
    var divOrder = document.getElementById('divOrderStub') || document.body.insertBefore(document.createElement('div'), document.body.firstChild);
    divOrder.id = 'divOrderStub';
    divOrder.textContent = 'Order handed to the order entry: PopulateScrip(' + Array.prototype.join.call(arguments, ', ') + ')';
    return false;
}
