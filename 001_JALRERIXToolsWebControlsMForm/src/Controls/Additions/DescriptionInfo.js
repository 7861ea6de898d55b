Type.registerNamespace('JALRERIX');

JALRERIX.DescriptionInfo = function () {
};

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
