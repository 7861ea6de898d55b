/*
 * Wraps a facet reached during schema traversal and identifies it by the facet's value text, so
 * facets are told apart by value rather than by object.
 */
using System.Xml.Schema;
using JALRERIX.Tools.Xml.Schema.Helper;

namespace JALRERIX.Tools.Xml.Schema
{
    class VisitedFacet : Visited
    {
        public XmlSchemaFacet Obj
        {
            get
            {
                // The cast requires the constructor's object to be an XmlSchemaFacet; any other
                // type throws InvalidCastException on access.
                return (XmlSchemaFacet) schemaObject;
            }
        }
        public VisitedFacet(Visited parent, XmlSchemaObject xso, SchemaTraverser traverser)
            : base(parent, xso, traverser)
        {
        }

        public override object GetIdentifier()
        {
            return Obj.Value;
        }
    }
}
