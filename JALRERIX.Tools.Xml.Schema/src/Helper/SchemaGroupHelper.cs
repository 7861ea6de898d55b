/*
 * Wraps a named model group definition. Both name accessors return its Name, and everything else,
 * including the no-op setters, comes from the base helper.
 */
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema.Helper
{
    class SchemaGroupHelper : SchemaObjectHelper
    {
        private XmlSchemaGroup obj;

        public static SchemaGroupHelper Create(XmlSchemaGroup xsg)
        {
            return new SchemaGroupHelper(xsg);
        }

        protected SchemaGroupHelper(XmlSchemaGroup xsg)
            : base(xsg)
        {
            this.obj = xsg;
        }

        public override string GetName()
        {
            return obj.Name;
        }

        public override string GetLocalName()
        {
            // The local name is the plain Name; no qualified name is consulted.
            return obj.Name;
        }
    }
}
