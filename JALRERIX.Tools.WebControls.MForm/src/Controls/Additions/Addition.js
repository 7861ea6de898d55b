Type.registerNamespace('JALRERIX');

// An addition of an entry, made from one object of the entry's <!--[ ... ]--> comment.
JALRERIX.Addition = function (item, properties) {
    this.item = item;
    this.infoText = properties.infoText;
};

JALRERIX.Addition.prototype = {
    initialize: function () {
    }
};

JALRERIX.Addition.registerClass('JALRERIX.Addition');

// Creates the additions of an entry and of every entry below it; each entry keeps its own in
// $(entry).data('additions').
JALRERIX.Addition.createAll = function (element) {
    $(element).find('div.MForm-Item').addBack('div.MForm-Item').each(function () {
        var item = this, additions = [];
        $.each(item.childNodes, function (i, node) {
            if (node.nodeType !== 8 || node.data.charAt(0) !== '[') return;
            $.each(JSON.parse(node.data), function (j, properties) {
                var type = JALRERIX.Addition.typeOf(properties.cls);
                if (!type) return;
                var addition = new type(item, properties);
                addition.initialize();
                additions.push(addition);
            });
        });
        $(item).data('additions', additions);
    });
};

// Finds the client type a "cls" names, e.g. "JALRERIX.DescriptionInfo".
JALRERIX.Addition.typeOf = function (name) {
    var type = window;
    $.each(name.split('.'), function (i, part) { type = type ? type[part] : null; });
    return typeof (type) === 'function' ? type : null;
};

Sys.Application.add_init(function () { JALRERIX.Addition.createAll(document.body); });

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
