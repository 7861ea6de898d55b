/*
 * Wraps an XmlSchemaAttribute by handing it unchanged to the SchemaAttributeHelper base
 * constructor and adds no behaviour of its own.
 */
using System;
using System.Xml;
using System.Xml.Schema;


namespace JALRERIX.Tools.Xml.Schema.Helper.Attribute
{
    class SchemaAttributeNamedHelper :SchemaAttributeHelper
    {
        internal SchemaAttributeNamedHelper(XmlSchemaAttribute xsa) : base(xsa) { }
    }
}
