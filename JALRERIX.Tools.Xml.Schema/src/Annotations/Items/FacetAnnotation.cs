/*
 * Facet annotation that carries an extra "value" attribute, read from and written to XML and used
 * to pick the facet among a visited node's children.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema.Annotations.Items {
	public class FacetAnnotation : Item {
		public const string ValueName = "value";
		public const string Type = "facet";

		public string value;

		public FacetAnnotation(string name, string path, string value) : base(name, path) {
			this.value = value;
		}

		public FacetAnnotation(XmlElement x) : base(x) {
			this.value = x.GetAttribute(ValueName);
		}

		/// <summary>
		/// This constructor leaves value null.
		/// </summary>
		public FacetAnnotation(VisitedAppInfo vai) : base(vai) { }

		public override string GetType() { return Type; }

		public override XmlNode ToXml() {
			XmlElement e = (XmlElement)base.ToXml();
			e.SetAttribute(ValueName, value);

			return e;
		}

		/// <summary>
		/// Looks up the child of the given type whose value matches this annotation's value.
		/// </summary>
		protected override XmlSchemaAnnotated GetProperItem(Visited v) {
			return v.GetChild(typeof(XmlSchemaFacet), value).schemaObject;
		}
	}
}
