Type.registerNamespace('JALRERIX');

JALRERIX.DataTypeConstraint = function () {
};

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
