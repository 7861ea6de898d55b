Type.registerNamespace('JALRERIX');

// The client side of a text box value handler: the value of its input.
JALRERIX.TextBoxValueHandler = function (element) {
    this.element = element;
};

JALRERIX.TextBoxValueHandler.prototype = {
    get_value: function () {
        return $(this.element).find('input, textarea').first().val();
    },

    set_value: function (value) {
        $(this.element).find('input, textarea').first().val(value);
    }
};

JALRERIX.TextBoxValueHandler.handles = function (element) {
    return $(element).hasClass('Text');
};

JALRERIX.TextBoxValueHandler.registerClass('JALRERIX.TextBoxValueHandler');
JALRERIX.ValueHandlers.push(JALRERIX.TextBoxValueHandler);

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
