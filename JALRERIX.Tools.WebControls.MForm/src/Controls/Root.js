// The core of MForm in the browser: adding and removing entries, choosing an option.
Type.registerNamespace('JALRERIX');

// The value handlers, each with handles(element) telling whether it serves a value element.
JALRERIX.ValueHandlers = [];

var MBasis = {
    // The hidden field that posts back the indexes of a basis' entries.
    list: function (basis) {
        return $(basis).children('input[type=hidden]').first();
    },

    indexes: function (basis) {
        var value = MBasis.list(basis).val();
        return value ? value.split(',') : [];
    },

    // Adds an entry to the basis with the given name: a copy of its last entry, emptied and
    // renamed to the next index. Without an entry to copy, the server makes it on postback.
    add: function (name) {
        var basis = $('div.MForm-Basis').filter(function () { return this.getAttribute('name') === name; }).first();
        var indexes = MBasis.indexes(basis), next = 1;
        $.each(indexes, function (i, index) { next = Math.max(next, parseInt(index, 10) + 1); });
        indexes.push(next);
        MBasis.list(basis).val(indexes.join(','));

        var last = basis.children('div.MForm-Item').last();
        if (last.length === 0) {
            theForm.submit();
            return;
        }
        var id = last.attr('id'), clientPrefix = id.substring(0, id.lastIndexOf('_i')), index = id.substring(clientPrefix.length + 2);
        var uniquePrefix = MBasis.list(basis).attr('name').replace(/\$Items$/, '');
        var entry = last.clone();
        entry.find('*').addBack().each(function () {
            MBasis.rename(this, 'id', clientPrefix + '_i' + index, clientPrefix + '_i' + next);
            MBasis.rename(this, 'name', clientPrefix + '_i' + index, clientPrefix + '_i' + next);
            MBasis.rename(this, 'name', uniquePrefix + '$i' + index + '$', uniquePrefix + '$i' + next + '$');
        });
        entry.find('input[type=text], textarea, input.HiddenInput').val('');
        // The copy gets additions of its own, which show their texts anew.
        entry.find('span.MForm-Info').remove();
        entry.insertAfter(last);
        if (JALRERIX.Addition) JALRERIX.Addition.createAll(entry);
    },

    rename: function (element, attribute, from, to) {
        var value = element.getAttribute(attribute);
        if (value && value.indexOf(from) === 0) {
            element.setAttribute(attribute, to + value.substring(from.length));
        }
    },

    // Takes the entry of a removal button away; the server leaves it out on postback.
    remove: function (button) {
        var entry = $(button).closest('div.MForm-Item'), basis = entry.parent(), id = entry.attr('id');
        var index = id.substring(id.lastIndexOf('_i') + 2);
        MBasis.list(basis).val($.grep(MBasis.indexes(basis), function (i) { return i !== index; }).join(','));
        entry.remove();
    },

    // Gets the client value handler of a leaf entry.
    valueHandler: function (item) {
        var element = $(item).find('.MForm-Value')[0];
        for (var i = 0; i < JALRERIX.ValueHandlers.length; i++) {
            if (JALRERIX.ValueHandlers[i].handles(element)) return new JALRERIX.ValueHandlers[i](element);
        }
        return null;
    }
};

var ChoiceItem = {
    // Shows the option chosen in a choice box and hides the others.
    choose: function (select) {
        $(select).closest('div.MForm-Item').children('div.MForm-Basis').each(function () {
            var name = this.getAttribute('name');
            $(this).toggle(name.substring(name.lastIndexOf('/') + 1) === select.value);
        });
    }
};

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
