/*
 * Helper for a schema facet; setting a default replaces the facet's value, and removing it
 * detaches it from its parent restriction.
 */
using System.Collections.Generic;
using System.Xml.Schema;


namespace JALRERIX.Tools.Xml.Schema.Helper {
	public class SchemaFacetHelper : SchemaObjectHelper {
		private XmlSchemaFacet obj;
		public static SchemaFacetHelper Create(XmlSchemaFacet xs) { return new SchemaFacetHelper(xs); }

		protected SchemaFacetHelper(XmlSchemaFacet xs) : base(xs) {
			obj = xs;
		}

		public override void SetDefault(string value) {
			obj.Value = value;
		}

		/// <summary>
		/// Only simple-type and simple-content restrictions have their facets changed; other
		/// parents are left as they are, and any exception here is ignored.
		/// </summary>
		public override void Remove(XmlSchemaObject parent) {
			base.Remove(parent);
			try {
				XmlSchemaSimpleTypeRestriction simpleTypeRestriction = parent as XmlSchemaSimpleTypeRestriction;
				if (simpleTypeRestriction != null) {
					simpleTypeRestriction.Facets.Remove(obj);
					return;
				}
				XmlSchemaSimpleContentRestriction simpleContentRestriction = parent as XmlSchemaSimpleContentRestriction;
				if (simpleContentRestriction != null) {
					simpleContentRestriction.Facets.Remove(obj);
					return;
				}
			} catch { }
		}
	}
}
