/*
 * Adapts an XmlSchemaAttribute to the common helper interface by reading its names and mapping its
 * use onto occurrence counts. The static factory picks the named or ref subclass depending on
 * whether a ref name is set, and both subclasses share the accessors here. The setters write
 * straight into the wrapped attribute, so every change lands in the schema object model itself.
 */
using System;
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema.Helper
{
    abstract class SchemaAttributeHelper : SchemaObjectHelper
    {
        private XmlSchemaAttribute obj;

        public static SchemaAttributeHelper Create(XmlSchemaAttribute xsa)
        {
            // An empty ref name means a declaration with its own name; any other value means a
            // reference to a global attribute.
            if (xsa.RefName.IsEmpty)
            {
                return new Attribute.SchemaAttributeNamedHelper(xsa);
            }
            else
            {
                return new Attribute.SchemaAttributeRefHelper(xsa);
            }
        }

        protected SchemaAttributeHelper(XmlSchemaAttribute xsa) : base(xsa)
        {            
            obj = xsa;
        }

        public override string GetName()
        {
            return obj.Name;
        }

        public override string GetLocalName()
        {
            return obj.QualifiedName.Name;
        }

        public override string GetNamespace()
        {
            return obj.QualifiedName.Namespace;
        }

        public override string GetRef()
        {
            return obj.RefName.Name;
        }

        /// <summary>
        /// Only Required gives 1; Optional, Prohibited and None all give 0.
        /// </summary>
        public override decimal GetMinOccurs()
        {
            if (obj.Use.Equals(XmlSchemaUse.Required))
            {
                return 1;
            }
            else
                return 0;
        }

        /// <summary>
        /// Only Prohibited gives 0, so an attribute whose use was never set still reports a maximum
        /// of 1.
        /// </summary>
        public override decimal GetMaxOccurs()
        {
            if (obj.Use.Equals(XmlSchemaUse.Prohibited))
            {
                return 0;
            }
            else
                return 1;
        }

        // Apply modifications
        public override void SetDefault(String value)
        {
            obj.DefaultValue = value;
        }

        public override void SetFixed(String value)
        {
            obj.FixedValue = value;
        }

        /// <summary>
        /// For attributes, requiredness is stored in the use flag rather than in an occurrence
        /// count.
        /// </summary>
        internal override void SetRequired()
        {
            obj.Use = XmlSchemaUse.Required;
        }

        internal override void SetOptional()
        {
            obj.Use = XmlSchemaUse.Optional;
        }
    }
}
