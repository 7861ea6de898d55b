/*
 * Helper for a sequence, choice or all group that can detach it from a complex-content extension
 * and set its minimum occurrence.
 */
using System.Collections.Generic;
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema.Helper {
	public class SchemaGroupBaseHelper : SchemaObjectHelper {
		private XmlSchemaGroupBase obj;
		public static SchemaGroupBaseHelper Create(XmlSchemaGroupBase xs) { return new SchemaGroupBaseHelper(xs); }

		protected SchemaGroupBaseHelper(XmlSchemaGroupBase xs) : base(xs) {
			obj = xs;
		}

		/// <summary>
		/// Clears the particle only when the parent is a complex-content extension.
		/// </summary>
		public override void Remove(XmlSchemaObject parent) {
			base.Remove(parent);
			XmlSchemaComplexContentExtension extension = parent as XmlSchemaComplexContentExtension;
			if (extension != null) {
				extension.Particle = null;
			}
			
		}

		/// <summary>
		/// Required means at least one occurrence and optional means zero; MaxOccurs is not
		/// changed.
		/// </summary>
		internal override void SetRequired() { obj.MinOccurs = 1; }
		internal override void SetOptional() { obj.MinOccurs = 0; }
	}
}
