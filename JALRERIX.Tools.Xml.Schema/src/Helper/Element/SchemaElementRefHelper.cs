/*
 * Wraps an element with a ref name that is not abstract, adding nothing to the base element
 * helper.
 */
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema.Helper.Element
{
    class SchemaElementRefHelper : SchemaElementHelper
    {
        internal SchemaElementRefHelper(XmlSchemaElement xse)
            : base(xse)
        {
        }
    }
}
