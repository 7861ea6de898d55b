Type.registerNamespace('JALRERIX');

// The addition of an entry's title: it knows the title element of its entry.
JALRERIX.TitleAddition = function (item, properties) {
    JALRERIX.TitleAddition.initializeBase(this, [item, properties]);
    this.title = null;
};

JALRERIX.TitleAddition.prototype = {
    initialize: function () {
        this.title = $(this.item).children('div.MForm-Title')[0];
    }
};

JALRERIX.TitleAddition.registerClass('JALRERIX.TitleAddition', JALRERIX.Addition);

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
