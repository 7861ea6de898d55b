Type.registerNamespace('JALRERIX');

JALRERIX.RootValidator = function () {
};

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
