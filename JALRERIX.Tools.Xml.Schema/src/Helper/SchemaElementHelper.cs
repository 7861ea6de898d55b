/*
 * Adapts an XmlSchemaElement to the common helper interface: it exposes the element's name,
 * qualified name, ref and occurrence bounds, and writes edits back into the element. The factory
 * sorts elements into named, abstract and ref subclasses. Every accessor here reads the same
 * wrapped element, whichever subclass was chosen.
 */
using System;
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema.Helper
{
    abstract class SchemaElementHelper : SchemaObjectHelper
    {
        private XmlSchemaElement obj;

        public static SchemaElementHelper Create(XmlSchemaElement xse)
        {
            // Abstract is tested before ref, so an abstract element always goes to the abstract
            // helper, even when it has a ref name. Only a non-abstract element with a ref name
            // reaches the ref helper.
            if (xse.RefName.IsEmpty && !xse.IsAbstract)// named element
            {
                return new Element.SchemaElementNamedHelper(xse);
            }
            else if (xse.IsAbstract)
            {
                return new Element.SchemaElementAbstractHelper(xse);
            }
            else
            {
                return new Element.SchemaElementRefHelper(xse);
            }
        }

        protected SchemaElementHelper(XmlSchemaElement xse)
            : base(xse)
        {
            this.obj = xse;
        }

        public override string GetLocalName()
        {
            return obj.QualifiedName.Name;
        }

        public override string GetNamespace()
        {
            return obj.QualifiedName.Namespace;
        }

        public override string GetName()
        {
            return obj.Name;
        }

        public override string GetRef()
        {
            return obj.RefName.Name;
        }

        /// <summary>
        /// Occurrence bounds are decimals; an unbounded maximum comes back as decimal.MaxValue.
        /// </summary>
        public override decimal GetMinOccurs()
        {
            return obj.MinOccurs;
        }

        public override decimal GetMaxOccurs()
        {
            return obj.MaxOccurs;
        }
        
        // Apply modifications

        public override void SetMaxOccurs(decimal maxOccurs)
        {
            obj.MaxOccurs = maxOccurs;
        }

        public override void SetDefault(String value)
        {
            obj.DefaultValue = value;
        }

        public override void SetFixed(String value)
        {
            obj.FixedValue = value;
        }

        /// <summary>
        /// Requiredness is expressed through MinOccurs: 1 means required and 0 means optional.
        /// MaxOccurs is left as it was.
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
