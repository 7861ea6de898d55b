// The core of MForm in the browser: adding and removing entries, choosing an option.
Type.registerNamespace('JALRERIX');

if (typeof (Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();
