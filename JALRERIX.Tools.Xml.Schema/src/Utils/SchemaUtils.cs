/*
 * Provides static helpers that load schema files and query loaded schemas. The loaders open the
 * file with the reader's resolver set to null and read it with no validation handler, so malformed
 * schemas throw. GetSchemaSet also compiles the schema, which fills the global element table that
 * GetSubstitutions searches.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml;
using JALRERIX.Tools.Xml.Schema;
using System.Collections;

namespace JALRERIX.Tools.Xml.Schema.Utils
{
    /// <summary>
    /// SchemaUtils is a util class providing some utility methods for the assembler 
    /// to use.
    /// </summary>
    public static class SchemaUtils
    {
        public static XmlNode[] GetAppInfo(XmlSchema xmlSchema)
        {
            // Returns the markup of the first appinfo found in a top-level annotation, searching
            // in document order. Returns null when there is none.
            foreach(XmlSchemaObject xso in xmlSchema.Items)
            {
                XmlSchemaAnnotation xsan = xso as XmlSchemaAnnotation;
                if (xsan != null)
                {
                    foreach (XmlSchemaObject item in xsan.Items)
                    {
                        XmlSchemaAppInfo xsai = item as XmlSchemaAppInfo;
                        if (xsai != null)
                        {
                            return xsai.Markup;
                        }
                    }
                }
            }

            return null;
        }

        public static IEnumerable<XmlSchemaElement> GetSubstitutions(XmlSchemaSet set, XmlSchemaElement xse)
        {
            // GlobalElements is filled only after compilation, so the set must already be
            // compiled, as GetSchemaSet returns it. Because this is an iterator, the search runs
            // again on each enumeration.
            ArrayList arr = new ArrayList(set.GlobalElements.Values);
            for (int i = 0; i < arr.Count; i++)
            {
                XmlSchemaElement xe = (XmlSchemaElement) arr[i];
                // Matches each global element's substitution group against the head element's
                // qualified name, so both name and namespace must agree.
                if (xe.SubstitutionGroup.Equals(xse.QualifiedName))
                {
                    yield return xe;
                }
            }
        }

        public static XmlSchemaSet GetSchemaSet(String fileName)
        {
            using (XmlTextReader tr = new XmlTextReader(fileName))
            {
                tr.XmlResolver = null;
                XmlSchema clientXSD = XmlSchema.Read(tr, null);
                XmlSchemaSet set = new XmlSchemaSet();
                set.Add(clientXSD);
                // No validation handler is attached to the set, so schema errors found here raise
                // an exception.
                set.Compile();
                return set;
            }
        }

        public static XmlSchema GetSchema(String fileName)
        {
            using (XmlTextReader tr = new XmlTextReader(fileName))
            {
                tr.XmlResolver = null;
                return XmlSchema.Read(tr, null);
            }
        }
    }
}
