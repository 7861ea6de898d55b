/*
 * Abstract creator of visited nodes from a parent, schema object and visitor.
 */
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema
{
	public abstract class VisitedFactory<TVisited>
		where TVisited : class, IVisited
	{
		public abstract TVisited Create(TVisited parent, XmlSchemaObject schemaObject, Visitor<TVisited> visitor);
	}
}
