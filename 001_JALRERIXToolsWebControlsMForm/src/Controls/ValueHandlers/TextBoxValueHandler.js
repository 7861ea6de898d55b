Type.registerNamespace('JALRERIX');

JALRERIX.TextBoxValueHandler = function () {
};

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
