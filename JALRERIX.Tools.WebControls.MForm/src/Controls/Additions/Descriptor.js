Type.registerNamespace('JALRERIX');

// The base of the additions that describe their entry.
JALRERIX.Descriptor = function (item, properties) {
    JALRERIX.Descriptor.initializeBase(this, [item, properties]);
};

JALRERIX.Descriptor.registerClass('JALRERIX.Descriptor', JALRERIX.Addition);

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
