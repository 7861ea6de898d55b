/*
 * Marks a schema annotation item of the "element" kind. Unlike the attributeRef kind, it takes the
 * visited node's own schema object as the annotated item. It can also locate its target by
 * qualified name among the schema set's global elements.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using JALRERIX.Tools.Xml.Project;

namespace JALRERIX.Tools.Xml.Schema.Annotations.Items
{
    public class ElementAnnotation: Item
    {
        public new const string Type = "element";
        public ElementAnnotation(string name, string path) : base(name, path) { }
        public ElementAnnotation(XmlElement x) : base(x) { }
        public ElementAnnotation(VisitedAppInfo vai) : base(vai) { }

        public override string GetType()
        {
            return Type;
        }

        protected override XmlSchemaAnnotated GetProperItem(Visited v)
        {
            return (XmlSchemaAnnotated)v.schemaObject;
        }

        /// <summary>
        /// The GlobalElements indexer returns null for a name it does not hold, so a local or
        /// unknown element gives null here.
        /// </summary>
        public override XmlSchemaAnnotated GetAnnotatedByName(XmlSchemaSet xs)
        {
            return (XmlSchemaAnnotated)xs.GlobalElements[GetQName()];
        }
    }
}
