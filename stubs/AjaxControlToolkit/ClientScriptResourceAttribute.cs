// Stand-in for AjaxControlToolkit.ClientScriptResourceAttribute (the AJAX Control Toolkit is not
// served by any registry): it names a client type and the embedded script that defines it.
using System;

namespace AjaxControlToolkit
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class ClientScriptResourceAttribute : Attribute
    {
        public ClientScriptResourceAttribute(string componentType, string fullResourceName)
        {
            ComponentType = componentType;
            ResourcePath = fullResourceName;
        }

        public string ComponentType { get; private set; }

        public string ResourcePath { get; private set; }
    }
}
