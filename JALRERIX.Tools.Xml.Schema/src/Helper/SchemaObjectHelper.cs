/*
 * Gives callers one interface for reading and editing any XmlSchemaObject, whatever its concrete
 * schema type. The static Create checks the runtime type and hands off to a type-specific factory.
 * When no type matches, it falls back to this base class, whose getters return neutral defaults
 * and whose setters do nothing. Remove detaches the wrapped object from a top-level schema and
 * also from the given parent's attribute or particle list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml;

namespace JALRERIX.Tools.Xml.Schema.Helper
{
    /// <summary>
    /// SchemaObjectHelper provides common behaviors for XmlSchemaXXX to implement.
    /// </summary>
    public class SchemaObjectHelper
    {
        private XmlSchemaObject obj;

        protected SchemaObjectHelper(XmlSchemaObject xso)
        {
            this.obj = xso;
        }

        /// <summary>
        /// The type tests run in a fixed order and the first match wins. An object that matches
        /// none of them gets the plain base helper with its default values.
        /// </summary>
        public static SchemaObjectHelper Create(XmlSchemaObject xso)
        {
            XmlSchemaElement xse = xso as XmlSchemaElement;
            if (xse != null)
            {
                return SchemaElementHelper.Create(xse);
            }

            XmlSchemaGroupBase xsgb = xso as XmlSchemaGroupBase;
            if (xsgb != null)
            {
                return SchemaGroupBaseHelper.Create(xsgb);
            }

            XmlSchemaFacet xsf = xso as XmlSchemaFacet;
            if (xsf != null)
            {
                return SchemaFacetHelper.Create(xsf);
            }

            XmlSchemaAttribute xsa = xso as XmlSchemaAttribute;
            if (xsa != null)
            {
                return SchemaAttributeHelper.Create(xsa);
            }

            XmlSchemaGroup xsg = xso as XmlSchemaGroup;
            if (xsg != null)
            {
                return SchemaGroupHelper.Create(xsg);
            }

            XmlSchemaGroupRef xsgr = xso as XmlSchemaGroupRef;
            if (xsgr != null)
            {
                return SchemaGroupRefHelper.Create(xsgr);
            }

            return new SchemaObjectHelper(xso);
        }

        /// <summary>
        /// An arbitrary schema object has no Name, so the base helper falls back to the object's
        /// ToString text.
        /// </summary>
        public virtual string GetName()
        {
            return obj.ToString();
        }

        public virtual string GetLocalName()
        {
            return String.Empty;
        }

        public virtual string GetNamespace()
        {
            return null;
        }

        public virtual string GetRef()
        {
            return null;
        }

        /// <summary>
        /// By default an object counts as appearing exactly once: both the minimum and the maximum
        /// are 1.
        /// </summary>
        public virtual decimal GetMinOccurs()
        {
            return 1;
        }

        public virtual decimal GetMaxOccurs()
        {
            return 1;
        }
        // Apply modifications

        // No changes by default -------
        public virtual void SetMaxOccurs(decimal maxOccurs)
        {
        }

        public virtual void SetDefault(String value)
        {
        }

        public virtual void SetFixed(String value)
        {
        }
        // End No changes by default -------

        public virtual void Remove(XmlSchemaObject parent)
        {            
            // When the object sits directly in a schema, it is removed from that schema's Items.
            // If it is an element, its substitution group is cleared before the removal.
            XmlSchema xs = obj.Parent as XmlSchema;
            if (xs != null)
            {
                XmlSchemaElement xselement = obj as XmlSchemaElement;
                if (xselement != null)
                {
                    xselement.SubstitutionGroup = XmlQualifiedName.Empty;
                }

                xs.Items.Remove(obj);
            }

            // Separately from the top-level check, the object is also taken out of the parent's
            // list: Attributes for a complex type, or Items for a compositor. Any exception raised
            // by that removal is swallowed, and a parent of any other type is left untouched.
            XmlSchemaComplexType xsct = parent as XmlSchemaComplexType;
            if (xsct != null)
            {
                // no need to catch exception
                try
                {
                    xsct.Attributes.Remove(obj);
                }
                catch { } 
            }
            else
            {
                XmlSchemaGroupBase xsgb = parent as XmlSchemaGroupBase;
                if (xsgb != null)
                {
                    // no need to catch exception
                    try
                    {
                        xsgb.Items.Remove(obj);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// By default, setting required or optional does nothing; the attribute and element helpers
        /// give these their own meaning.
        /// </summary>
        internal virtual void SetRequired()
        {
        }

        internal virtual void SetOptional()
        {
        }
    }
}
