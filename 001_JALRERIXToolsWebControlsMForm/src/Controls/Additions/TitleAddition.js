Type.registerNamespace('JALRERIX');

JALRERIX.TitleAddition = function () {
};

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
