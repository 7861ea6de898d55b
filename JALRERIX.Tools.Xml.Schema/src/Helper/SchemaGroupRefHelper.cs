/*
 * Adapts an XmlSchemaGroupRef to the SchemaObjectHelper interface. It reads and writes the
 * occurrence bounds directly on the wrapped object, so every change lands in the schema object
 * model itself. Instances are made through the static Create factory because the constructor is
 * protected.
 */
using System.Xml.Schema;
using JALRERIX.Tools.Xml.Schema.Helper.Attribute;

namespace JALRERIX.Tools.Xml.Schema.Helper
{
    /// <summary>
    /// The wrapped reference is kept in its own typed field so the overrides can reach RefName,
    /// MinOccurs and MaxOccurs without casting.
    /// </summary>
    class SchemaGroupRefHelper : SchemaObjectHelper
    {
        private XmlSchemaGroupRef obj;

        public static SchemaGroupRefHelper Create(XmlSchemaGroupRef xsgr)
        {
            return new SchemaGroupRefHelper(xsgr);
        }

        protected SchemaGroupRefHelper (XmlSchemaGroupRef xsgr) : base(xsgr)
        {
            obj = xsgr;
        }

        /// <summary>
        /// GetRef and GetLocalName both return only the local part of RefName and drop its
        /// namespace.
        /// </summary>
        public override string GetRef()
        {
            return obj.RefName.Name;
        }

        public override string GetLocalName()
        {
            return obj.RefName.Name;
        }

        public override decimal GetMinOccurs()
        {
            return obj.MinOccurs;
        }

        public override decimal GetMaxOccurs()
        {
            return obj.MaxOccurs;
        }

        public override void SetMaxOccurs(decimal maxOccurs)
        {
            obj.MaxOccurs = maxOccurs;
        }

        /// <summary>
        /// Required and optional change only MinOccurs, to 1 or 0; MaxOccurs is left as it was.
        /// </summary>
        internal override void SetRequired()
        {
            obj.MinOccurs = 1;
        }

        internal override void SetOptional()
        {
            obj.MinOccurs = 0;
        }
    }
}
