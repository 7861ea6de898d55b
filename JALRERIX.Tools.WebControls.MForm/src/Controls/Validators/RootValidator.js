Type.registerNamespace('JALRERIX');

// Runs the client checks of the constraints under its root when the form is submitted, and
// shows their texts in its element when one fails.
JALRERIX.RootValidator = function (element) {
    JALRERIX.RootValidator.initializeBase(this, [element]);
    this._rootId = null;
};

JALRERIX.RootValidator.prototype = {
    get_rootId: function () { return this._rootId; },
    set_rootId: function (value) { this._rootId = value; },

    initialize: function () {
        JALRERIX.RootValidator.callBaseMethod(this, 'initialize');
        var self = this;
        $(this.get_element()).closest('form').on('submit', function (e) {
            if (!self.validate()) e.preventDefault();
        });
    },

    // Asks each constraint of the entries shown; true when all hold.
    validate: function () {
        var texts = [];
        $('#' + this._rootId).find('div.MForm-Item:visible').each(function () {
            $.each($(this).data('additions') || [], function (i, addition) {
                if (addition.isValid && !addition.isValid()) texts.push(addition.infoText || '');
            });
        });
        $(this.get_element()).text(texts.join('')).css({ visibility: texts.length ? 'visible' : 'hidden', display: texts.length ? 'inline' : 'none' });
        return texts.length === 0;
    }
};

JALRERIX.RootValidator.registerClass('JALRERIX.RootValidator', Sys.UI.Control);

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
