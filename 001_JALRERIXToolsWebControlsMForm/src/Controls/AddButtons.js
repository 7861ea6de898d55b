Type.registerNamespace('JALRERIX');

JALRERIX.AddButtons = function () {
};

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
