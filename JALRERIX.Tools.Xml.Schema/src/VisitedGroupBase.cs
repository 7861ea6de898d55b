/*
 * Adds nothing to VisitedParticle; its constructor passes parent, schema object and traverser
 * straight to the base.
 */
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema
{
    class VisitedGroupBase : VisitedParticle
    {
        public VisitedGroupBase(Visited parent, XmlSchemaObject xso, SchemaTraverser traverser) :
            base(parent, xso, traverser) { }

    }
}
