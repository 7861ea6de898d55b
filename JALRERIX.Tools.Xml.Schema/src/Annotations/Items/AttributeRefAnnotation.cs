/*
 * Marks a schema annotation item of the "attributeRef" kind. When it resolves the schema object
 * being annotated, it asks the visited node for an ancestor of type XmlSchemaAttribute, and takes
 * that ancestor's schema object rather than the visited node's own.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using JALRERIX.Tools.Xml.Project;

namespace JALRERIX.Tools.Xml.Schema.Annotations.Items
{
    public class AttributeRefAnnotation: Item
    {
        /// <summary>
        /// The new modifier hides the base Type constant, and GetType returns this tag instead of a
        /// runtime type.
        /// </summary>
        public new const string Type = "attributeRef";
        public AttributeRefAnnotation(string name, string path) : base(name, path) { }
        public AttributeRefAnnotation(XmlElement x) : base(x) { }
        public AttributeRefAnnotation(VisitedAppInfo vai) : base(vai) { }

        public override string GetType()
        {
            return Type;
        }

        protected override XmlSchemaAnnotated GetProperItem(Visited v)
        {
            // The cast throws InvalidCastException if the ancestor's schema object is not an
            // XmlSchemaAnnotated.
            return (XmlSchemaAnnotated)v.GetAncestorOfType(typeof(XmlSchemaAttribute)).schemaObject;
        }
    }
}
