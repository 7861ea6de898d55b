/*
 * Wraps an attribute that has a ref name, keeping all behavior from the base attribute helper.
 */
using System;
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema.Helper.Attribute
{
    class SchemaAttributeRefHelper : SchemaAttributeHelper
    {
        internal SchemaAttributeRefHelper(XmlSchemaAttribute xsa) : base(xsa)
        {
        }
    }
}
