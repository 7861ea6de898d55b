/*
 * Builds small test schemas from markup fragments. Read wraps a body in an xs:schema whose target
 * namespace is also bound to prefix t, with qualified element form. Compile puts one such schema
 * into a fresh set and compiles it, and Element then fetches a global element in urn:t from that
 * compiled set.
 */
using System.IO;
using System.Xml.Schema;

namespace XmlSchema.Tests
{
    internal static class Schemas
    {
        public const string Xs = "http://www.w3.org/2001/XMLSchema";

        /// <summary>Wraps the body in an xs:schema with target namespace urn:t (prefix t) and compiles it.</summary>
        public static XmlSchemaSet Compile(string body, string extraNamespaces = "")
        {
            var set = new XmlSchemaSet();
            set.Add(Read(body, extraNamespaces));
            set.Compile();
            return set;
        }

        public static System.Xml.Schema.XmlSchema Read(string body, string extraNamespaces = "", string target = "urn:t")
        {
            // extraNamespaces is spliced in verbatim, so it must be valid attribute text such as
            // xmlns:p1='urn:x'.
            var text = "<xs:schema xmlns:xs='" + Xs + "' targetNamespace='" + target + "' xmlns:t='" + target + "' "
                + extraNamespaces + " elementFormDefault='qualified'>" + body + "</xs:schema>";
            return System.Xml.Schema.XmlSchema.Read(new StringReader(text), null);
        }

        public static XmlSchemaElement Element(XmlSchemaSet set, string name)
        {
            return (XmlSchemaElement)set.GlobalElements[new System.Xml.XmlQualifiedName(name, "urn:t")];
        }
    }
}
