Type.registerNamespace('JALRERIX');

// The client side of a label value handler: the value lives in its hidden input, the label
// shows it.
JALRERIX.LabelValueHandler = function (element) {
    this.element = element;
};

JALRERIX.LabelValueHandler.prototype = {
    get_value: function () {
        return $(this.element).find('input.HiddenInput').val();
    },

    set_value: function (value) {
        $(this.element).find('input.HiddenInput').val(value);
        $(this.element).children('span').text(value);
    }
};

JALRERIX.LabelValueHandler.handles = function (element) {
    return $(element).find('input.HiddenInput').length > 0;
};

JALRERIX.LabelValueHandler.registerClass('JALRERIX.LabelValueHandler');
JALRERIX.ValueHandlers.unshift(JALRERIX.LabelValueHandler);

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
