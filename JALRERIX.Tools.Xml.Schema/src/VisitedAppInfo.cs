/*
 * Visited node for an appinfo object, giving access to its parent node and its markup.
 */
using System.Xml;
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema {
	public class VisitedAppInfo : Visited {
		public VisitedAppInfo(Visited parent, XmlSchemaObject xso, SchemaTraverser traverser) : base(parent, xso, traverser) { }

		public Visited GetReferer() {
			return parent;
		}

		/// <summary>
		/// Casts schemaObject to XmlSchemaAppInfo and throws if it is another kind of object.
		/// </summary>
		public XmlNodeList GetMarkup() {
			return new XmlNodeArrayList(((XmlSchemaAppInfo)schemaObject).Markup);
		}
	}
}
