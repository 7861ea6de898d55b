Type.registerNamespace('JALRERIX');

JALRERIX.Descriptor = function () {
};

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
