Type.registerNamespace('JALRERIX');

// Shows its info text beside the entry's field, or in the entry's title.
JALRERIX.DescriptionInfo = function (item, properties) {
    JALRERIX.DescriptionInfo.initializeBase(this, [item, properties]);
};

JALRERIX.DescriptionInfo.prototype = {
    initialize: function () {
        var info = $('<span class="MForm-Info"></span>').text(this.infoText || '');
        var value = $(this.item).children('.MForm-Value');
        if (value.length) {
            info.insertAfter(value.last());
        } else {
            info.appendTo($(this.item).children('div.MForm-Title').find('.MForm-Content').first());
        }
    }
};

JALRERIX.DescriptionInfo.registerClass('JALRERIX.DescriptionInfo', JALRERIX.Addition);

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
