/*
 * Element helper that only forwards the element to its base.
 */
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema.Helper.Element {
	class SchemaElementAbstractHelper : SchemaElementHelper {
		internal SchemaElementAbstractHelper(XmlSchemaElement xse) : base(xse) { }
	}
}
