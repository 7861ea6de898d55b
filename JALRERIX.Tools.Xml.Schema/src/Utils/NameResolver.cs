/*
 * Splits a possibly prefixed XML name into a prefix and a local part, and resolves the prefix to a
 * namespace URI through an XmlNamespaceManager. Namespace and Name both need a manager, so an
 * instance built with the one-argument constructor is only good for splitting.
 */
using System;
using System.Xml.Schema;
using System.Xml;

namespace JALRERIX.Tools.Xml.Schema.Utils
{
    public class NameResolver
    {
        private String localName;
        private String prefix;
        private XmlNamespaceManager xnm;

        public NameResolver(String name)
        {
            // The name is split at the first colon: "xs:string" gives prefix "xs" and local name
            // "string", while "string" leaves the prefix null. The name must not be null.
            int indOfPrefix = name.IndexOf(":");
            if (indOfPrefix == -1)
            {
                localName = name;
            }
            else
            {
                prefix = name.Substring(0, indOfPrefix);
                localName = name.Substring(indOfPrefix + 1);
            }
        }

        /// <summary>
        /// The parts are joined with a colon and split again, so a null prefix becomes ":local",
        /// which yields an empty prefix rather than a null one.
        /// </summary>
        public NameResolver(String prefix, String localName, XmlNamespaceManager xnm)
            : this(prefix + ":" + localName, xnm)
        {
        }

        public NameResolver(String name, XmlNamespaceManager xnm)
            : this(name)
        {
            this.xnm = xnm;
        }

        public String Prefix
        {
            get
            {
                return prefix;
            }
        }

        public String LocalName
        {
            get
            {
                return localName;
            }
        }

        public String Namespace
        {
            get
            {
                // An unprefixed name takes the manager's default namespace. A prefix is first
                // looked up in the name table, whose Get returns null when the prefix was never
                // added.
                if (prefix == null)
                    return xnm.DefaultNamespace;
                else
                    return xnm.LookupNamespace(xnm.NameTable.Get(prefix));
            }
        }

        public XmlQualifiedName Name
        {
            get
            {
                return new XmlQualifiedName(LocalName, Namespace);
            }
        }

        public static String GetNamespace(String prefix, XmlNamespaceManager nsMgr)
        {
            return nsMgr.LookupNamespace(nsMgr.NameTable.Get(prefix));
        }
    }
}
