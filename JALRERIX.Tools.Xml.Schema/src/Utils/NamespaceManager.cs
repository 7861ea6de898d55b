/*
 * Builds an XmlNamespaceManager that holds the prefix bindings declared on a schema or on a
 * document's root element.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema.Utils
{
    public class NamespaceManager
    {
        const string XMLNS = "xmlns";

        public static XmlNamespaceManager GetManager(XmlSchema xs)
        {
            XmlNamespaceManager xnm = new XmlNamespaceManager(new NameTable());

            // Each entry's Name is the prefix and its Namespace is the URI; entries with a null
            // name are skipped.
            foreach (XmlQualifiedName xqn in xs.Namespaces.ToArray())
            {
                if (xqn.Name != null)
                {
                    xnm.AddNamespace(xqn.Name, xqn.Namespace);
                }
            }

            return xnm;
        }

        public static XmlNamespaceManager GetManager(XmlDocument xd)
        {
            XmlNamespaceManager xnm = new XmlNamespaceManager(xd.NameTable);

            // Only declarations on the root element are read; declarations on nested elements are
            // not added.
            foreach (XmlAttribute xa in xd.DocumentElement.Attributes)
            {
                // An xmlns:p attribute binds prefix p, and a bare xmlns attribute sets the default
                // namespace under an empty prefix.
                if (xa.Prefix != null && xa.Prefix.Equals(XMLNS))
                {
                    xnm.AddNamespace(xa.LocalName, xa.Value);
                }

                if (String.IsNullOrEmpty(xa.Prefix) && xa.LocalName.Equals(XMLNS))
                {
                    xnm.AddNamespace(String.Empty, xa.Value);
                }
            }

            return xnm;
        }
    }
}
