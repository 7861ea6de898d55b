Type.registerNamespace('JALRERIX');

JALRERIX.LabelValueHandler = function () {
};

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
