/*
 * Wraps an XmlSchemaSet and builds lookup tables from it on first use: the first schema as the
 * main one, attribute groups and groups from all schemas, and prefix and namespace maps from the
 * main schema's declarations. Each table is cached once built, so later changes to the set are not
 * reflected.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema.Utils {
	public class SchemaSetHelper {
		private XmlSchemaSet schemaSet;
		public SchemaSetHelper(XmlSchemaSet schemaSet) {
			this.schemaSet = schemaSet;
		}
		private XmlSchema mainSchema;
		/// <summary>
		/// Takes whichever schema the set enumerates first, or null when the set is empty.
		/// </summary>
		public XmlSchema MainSchema {
			get {
				if (mainSchema == null) {
					IEnumerator en = schemaSet.Schemas().GetEnumerator();
					en.Reset();
					mainSchema = en.MoveNext() ? en.Current as XmlSchema : null;
				}
				return mainSchema;
			}
		}

		Dictionary<XmlQualifiedName, XmlSchemaAttributeGroup> attributeGroups;
		/// <summary>
		/// Merges the attribute groups of every schema; if two schemas share a qualified name, the
		/// one enumerated later wins.
		/// </summary>
		public Dictionary<XmlQualifiedName, XmlSchemaAttributeGroup> AttributeGroups {
			get {
				if (attributeGroups == null) {
					attributeGroups = new Dictionary<XmlQualifiedName, XmlSchemaAttributeGroup>();
					foreach (XmlSchema schema in schemaSet.Schemas()) {
						foreach (XmlQualifiedName name in schema.AttributeGroups.Names) {
							attributeGroups[name] = schema.AttributeGroups[name] as XmlSchemaAttributeGroup;
						}
					}
				}
				return attributeGroups;
			}
		}

		Dictionary<XmlQualifiedName, XmlSchemaGroup> groups;
		/// <summary>
		/// Merges model groups in the same way, with later schemas overwriting earlier ones of the
		/// same name.
		/// </summary>
		public Dictionary<XmlQualifiedName, XmlSchemaGroup> Groups {
			get {
				if (groups == null) {
					groups = new Dictionary<XmlQualifiedName, XmlSchemaGroup>();
					foreach (XmlSchema schema in schemaSet.Schemas()) {
						foreach (XmlQualifiedName name in schema.Groups.Names) {
							groups[name] = schema.Groups[name] as XmlSchemaGroup;
						}
					}
				}
				return groups;
			}
		}

		/// <summary>
		/// Namespace declarations come from the main schema only.
		/// </summary>
		public XmlSerializerNamespaces Namespaces {
			get {
				return MainSchema.Namespaces;
			}
		}

		Dictionary<string, string> prefixDictionary;
		/// <summary>
		/// Maps each prefix to its namespace; a repeated prefix keeps its last namespace.
		/// </summary>
		public Dictionary<string, string> PrefixDictionary {
			get {
				if (prefixDictionary == null) {
					prefixDictionary = new Dictionary<string, string>();
					foreach (XmlQualifiedName xqn in Namespaces.ToArray()) {
						prefixDictionary[xqn.Name] = xqn.Namespace;
					}
				}
				return prefixDictionary;
			}
		}

		Dictionary<string, string> namespaceDictionary;
		/// <summary>
		/// Maps each namespace to its longest prefix; if "" and "xs" both name one namespace, "xs"
		/// is kept, and on a tie the first one stays.
		/// </summary>
		public Dictionary<string, string> NamespaceDictionary {
			get {
				if (namespaceDictionary == null) {
					namespaceDictionary = new Dictionary<string, string>();
					foreach (XmlQualifiedName xqn in Namespaces.ToArray()) {
						if (!namespaceDictionary.ContainsKey(xqn.Namespace) || namespaceDictionary[xqn.Namespace].Length < xqn.Name.Length) {
							namespaceDictionary[xqn.Namespace] = xqn.Name;
						}
					}
				}
				return namespaceDictionary;
			}
		}

		/// <summary>
		/// Returns the wrapped set.
		/// </summary>
		public XmlSchemaSet Set {
			get {
				return schemaSet;
			}
		}
	}
}
