/*
 * Holds a path string together with a Locus that places it in the header or the body, and builds
 * one from an XML node. Read treats a missing node as no path at all.
 */
using System;
using System.Xml;

namespace JALRERIX.Tools.Xml.Schema.Term.Location
{
    public class Path
    {
        public string value;
        public Locus locus;

        public Path(string value, Locus locus)
        {
            this.value = value;
            this.locus = locus;
        }

        public Path(string value) : this(value, Locus.Body) {}
        /// <summary>
        /// Returns null for a null node. The value is the node's InnerXml, so any markup inside it
        /// is kept as text. Only a locus attribute exactly equal to "header" gives Header, and the
        /// match is case-sensitive; a missing attribute or any other value gives Body.
        /// </summary>
        public static Path Read(XmlNode xn)
        {
            if (xn == null) return null;
            XmlNode locusNode = xn.SelectSingleNode("@locus");
            string pathValue = xn.InnerXml;
            if (locusNode == null || !locusNode.Value.Equals("header"))
            {
                return new Path(pathValue);
            }
            else
            {
                return new Path(pathValue, Locus.Header);
            }
        }

    }
}
