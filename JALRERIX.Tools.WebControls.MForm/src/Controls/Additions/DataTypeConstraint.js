Type.registerNamespace('JALRERIX');

// Checks in the browser that the value of its leaf entry is of the leaf's data type; dates are
// read with the pattern of the Root's cultural context.
JALRERIX.DataTypeConstraint = function (item, properties) {
    JALRERIX.DataTypeConstraint.initializeBase(this, [item, properties]);
    this.dataType = properties.dataType;
    this.pattern = properties.formatting ? properties.formatting.CultureInvariantFormat : null;
};

JALRERIX.DataTypeConstraint.prototype = {
    isValid: function () {
        var value = $.trim(MBasis.valueHandler(this.item).get_value() || '');
        if (value === '') return true;
        if (this.pattern) return JALRERIX.DataTypeConstraint.matchesDate(value, this.pattern);
        var check = JALRERIX.DataTypeConstraint.numbers[this.dataType];
        return check ? check.test(value) : true;
    }
};

JALRERIX.DataTypeConstraint.registerClass('JALRERIX.DataTypeConstraint', JALRERIX.Addition);

JALRERIX.DataTypeConstraint.numbers = (function () {
    var integer = /^[+-]?\d+$/, decimal = /^[+-]?(\d+([.,]\d*)?|[.,]\d+)$/, numbers = {};
    $.each(['Integer', 'NonPositiveInteger', 'NegativeInteger', 'Long', 'Int', 'Short', 'NonNegativeInteger',
        'UnsignedLong', 'UnsignedInt', 'UnsignedShort', 'PositiveInteger'], function (i, name) { numbers[name] = integer; });
    $.each(['Decimal', 'Float', 'Double'], function (i, name) { numbers[name] = decimal; });
    return numbers;
})();

// Reads a value with a date pattern such as "dd.MM.yyyy" or "M/d/yyyy h:mm tt" and checks that
// the day exists.
JALRERIX.DataTypeConstraint.matchesDate = function (value, pattern) {
    var parts = [], source = '', tokens = pattern.match(/(\w)\1*|'[^']*'|./g);
    $.each(tokens, function (i, token) {
        var c = token.charAt(0);
        if (c === "'") { source += token.slice(1, -1).replace(/[.*+?^${}()|[\]\\]/g, '\\$&'); return; }
        if ('yMdHhmsf'.indexOf(c) >= 0 && !(c === 'M' && token.length > 2) && !(c === 'd' && token.length > 2)) {
            parts.push(c);
            source += token.length === 1 ? '(\\d{1,2})' : '(\\d{' + (c === 'y' && token.length > 2 ? 4 : token.length) + '})';
        } else if (/[A-Za-z]/.test(c)) {
            source += '[^\\d\\s]+';
        } else {
            source += token.replace(/[.*+?^${}()|[\]\\]/g, '\\$&');
        }
    });
    var match = new RegExp('^' + source + '$').exec(value);
    if (!match) return false;
    var date = { y: 2000, M: 1, d: 1 };
    $.each(parts, function (i, part) { date[part] = parseInt(match[i + 1], 10); });
    var day = new Date(date.y, date.M - 1, date.d);
    return day.getMonth() === date.M - 1 && day.getDate() === date.d &&
        (date.H === undefined || date.H < 24) && (date.m === undefined || date.m < 60) && (date.s === undefined || date.s < 60);
};

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
