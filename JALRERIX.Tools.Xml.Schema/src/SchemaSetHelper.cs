/*
 * Wraps a schema set with cached views that span the whole set: attribute groups and model groups
 * keyed by qualified name across every contained schema, and a main schema taken as the first one
 * the set enumerates. It also finds the global elements that name a given element as their
 * substitution group head, and builds a namespace manager from the main schema's prefix
 * declarations. Each cache is filled on first access and is never refreshed, so schemas added to
 * the set later are not seen.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema
{
    public class SchemaSetHelper
    {
        public SchemaSetHelper(XmlSchemaSet schemaSet)
        {
            Set = schemaSet;
        }

        public XmlSchemaSet Set { get; private set; }

        public IDictionary<XmlQualifiedName, XmlSchemaAttributeGroup> AttributeGroups
        {
            get
            {
                if (this.attributeGroups == null)
                {
                    this.attributeGroups = new Dictionary<XmlQualifiedName, XmlSchemaAttributeGroup>();
                    foreach (XmlSchema schema in Set.Schemas())
                    {
                        foreach (XmlQualifiedName qName in schema.AttributeGroups.Names)
                        {
                            // When more than one schema defines the same name, the indexer
                            // overwrites earlier entries, so the schema enumerated last wins.
                            this.attributeGroups[qName] = schema.AttributeGroups[qName] as XmlSchemaAttributeGroup;
                        }
                    }
                }

                return this.attributeGroups;
            }
        }

        public IDictionary<XmlQualifiedName, XmlSchemaGroup> Groups
        {
            get
            {
                if (this.groups == null)
                {
                    this.groups = new Dictionary<XmlQualifiedName, XmlSchemaGroup>();
                    foreach (XmlSchema schema in Set.Schemas())
                    {
                        foreach (XmlQualifiedName qName in schema.Groups.Names)
                        {
                            // Model groups follow the same last-wins rule as attribute groups.
                            this.groups[qName] = schema.Groups[qName] as XmlSchemaGroup;
                        }
                    }
                }

                return this.groups;
            }
        }

        public XmlSchema MainSchema
        {
            get
            {
                if (this.mainSchema == null)
                {
                    var array = Set.Schemas().Cast<XmlSchema>().ToArray();
                    // When the set is empty nothing is cached, so this lookup repeats on every
                    // access and returns null until a schema is present.
                    if (array.Length > 0)
                    {
                        this.mainSchema = array[0];
                    }
                }

                return this.mainSchema;
            }
        }

        public IEnumerable<XmlSchemaElement> GetSubstitutions(
            XmlSchemaElement schemaElement)
        {
            // GlobalElements is filled when the set is compiled. A match needs both the local name
            // and the namespace of the substitution group to equal the element's qualified name.
            return Set.GlobalElements.Values
                .Cast<XmlSchemaElement>()
                .Where(globalElement => globalElement.SubstitutionGroup.Equals(schemaElement.QualifiedName));
        }

        public XmlNamespaceManager GetManager()
        {
            XmlNamespaceManager m = new XmlNamespaceManager(new NameTable());

            foreach (XmlQualifiedName ns in MainSchema.Namespaces.ToArray())
            {
                // Declarations without a prefix name are skipped rather than added.
                if (ns.Name != null)
                {
                    m.AddNamespace(ns.Name, ns.Namespace);
                }
            }

            return m;
        }

        private Dictionary<XmlQualifiedName, XmlSchemaAttributeGroup> attributeGroups;

        private Dictionary<XmlQualifiedName, XmlSchemaGroup> groups;

        private XmlSchema mainSchema;
    }
}
