Type.registerNamespace('JALRERIX');

// Shows, in its element, a button for each add button of the page's forms down to depth
// levels of entries; with countEmptyContainers false, bases without entries are left out.
JALRERIX.AddButtons = function (element) {
    JALRERIX.AddButtons.initializeBase(this, [element]);
    this._countEmptyContainers = true;
    this._depth = 2;
};

JALRERIX.AddButtons.prototype = {
    get_countEmptyContainers: function () { return this._countEmptyContainers; },
    set_countEmptyContainers: function (value) { this._countEmptyContainers = value; },
    get_depth: function () { return this._depth; },
    set_depth: function (value) { this._depth = value; },

    initialize: function () {
        JALRERIX.AddButtons.callBaseMethod(this, 'initialize');
        var self = this, element = this.get_element();
        $('div.MForm-Basis > input.Add').each(function () {
            var button = this, basis = $(button).parent();
            if (basis.parents('div.MForm-Item').length > self._depth) return;
            if (!self._countEmptyContainers && basis.children('div.MForm-Item').length === 0) return;
            $('<input type="button" class="MForm-AddButton" />').val(button.value)
                .on('click', function () { button.click(); }).appendTo(element);
        });
    }
};

JALRERIX.AddButtons.registerClass('JALRERIX.AddButtons', Sys.UI.Control);

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
