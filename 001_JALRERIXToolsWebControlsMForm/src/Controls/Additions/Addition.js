Type.registerNamespace('JALRERIX');

JALRERIX.Addition = function () {
};

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
