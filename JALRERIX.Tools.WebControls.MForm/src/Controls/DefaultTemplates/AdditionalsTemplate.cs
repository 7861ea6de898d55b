/*
 * Builds a template of restrictions and XML Schema identity constraints, then adds them to a
 * container as controls. Key and unique definitions become named constraints with a selector, and
 * keyrefs are attached to the constraint they refer to. A keyref arriving before its key creates
 * that key by name, and the later key fills in its selector. InstantiateIn adds clones of the
 * constraints rather than the stored instances.
 */
using System.Collections.Generic;
using System.Web.UI;
using System.Windows.Forms.Design;
using JALRERIX.Tools.WebControls.MForm.Controls.Additionals;
using System.Xml.Schema;

namespace JALRERIX.Tools.WebControls.MForm.Controls.DefaultTemplates
{
    public class AdditionalsTemplate : ITemplate
    {
        /// <summary>
        /// Keyed by constraint name, so a key and the keyrefs pointing at it share one entry.
        /// </summary>
        Dictionary<string, IdentityConstraint> identityConstraints = new Dictionary<string,IdentityConstraint>();
        /// <summary>
        /// A list rather than a dictionary, so restrictions keep their insertion order and
        /// duplicates.
        /// </summary>
        List<KeyValuePair<string, string>> restrictionDefinitions = new List<KeyValuePair<string, string>>();

        public Dictionary<string, IdentityConstraint> IdentityConstraints
        {
            get { return identityConstraints; }
        }

        public void AddRestriction(string type, string value)
        {
            restrictionDefinitions.Add(new KeyValuePair<string, string>(type, value));
        }

        public void InstantiateIn(Control container)
        {
            foreach (KeyValuePair<string, string> kvp in restrictionDefinitions)
                container.Controls.Add(new Restriction(kvp.Key, kvp.Value));

            foreach (IdentityConstraint constraint in IdentityConstraints.Values)
                container.Controls.Add(constraint.Clone());
        }

        internal void CreateIdentityConstraint(XmlSchemaIdentityConstraint identityConstraint)
        {
            if (identityConstraint is XmlSchemaKey)
                CreateKey((XmlSchemaKey)identityConstraint);
            // XmlSchemaUnique is built exactly like a key.
            if (identityConstraint is XmlSchemaUnique)
                CreateKey((XmlSchemaUnique)identityConstraint);
            if (identityConstraint is XmlSchemaKeyref)
            {
                var keyref = (XmlSchemaKeyref)identityConstraint;
                // Refer.Name is only the local part of the qualified name, so constraints with the
                // same local name in different namespaces share one entry.
                var refer = CreateOrGetKey(keyref.Refer.Name);

                refer.References.Add(CreateKeyRef(keyref));
                
            }
        }

        private static string CreateSelector(XmlSchemaIdentityConstraint key)
        {
            // Only the first field is used. For example, selector "orders/order" with field "@id"
            // gives "orders/order/@id".
            return key.Selector.XPath + "/" + ((XmlSchemaXPath)key.Fields[0]).XPath;
        }

        private void CreateKey(XmlSchemaIdentityConstraint key)
        {
            var ikey = CreateOrGetKey(key.Name);
            // A second key with the same name overwrites the earlier selector.
            ikey.Selector = CreateSelector(key);
        }

        private KeyRef CreateKeyRef(XmlSchemaKeyref keyref)
        {
            return new KeyRef()
            {
                Selector = CreateSelector(keyref)
            };
        }

        private IdentityConstraint CreateOrGetKey(string keyName)
        {
            if (!IdentityConstraints.ContainsKey(keyName))
            {
                var key = new IdentityConstraint();
                key.Name = keyName;

                IdentityConstraints.Add(keyName, key);
            }

            return IdentityConstraints[keyName];
        }
    }
}
