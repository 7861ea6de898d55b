/*
 * Lists the names of the global elements declared in the first schema of a schema set, which are
 * the candidate document roots. Set-wide lookups go through a SchemaSetHelper that is created on
 * first use and reused afterwards.
 */
using System.Collections.Generic;
using System.Xml.Schema;
using System.Linq;

namespace JALRERIX.Tools.Xml.Schema
{
    public class SchemaProber
    {

        public SchemaProber(XmlSchemaSet schemaSet)
        {
            SchemaSet = schemaSet;
        }

        public XmlSchemaSet SchemaSet { get; private set; }

        public SchemaSetHelper SchemaSetHelper
        {
            get
            {
                if (this.schemaSetHelper == null)
                {
                    this.schemaSetHelper = new SchemaSetHelper(SchemaSet);
                }

                return this.schemaSetHelper;
            }
        }

        public IEnumerable<string> GetRootNames()
        {
            // Only the schema's top-level items are scanned, so elements declared inside types or
            // groups are not returned.
            return this.SchemaSetHelper.MainSchema.Items
                .OfType<XmlSchemaElement>()
                .Select(schemaElement => schemaElement.Name);
        }

        private SchemaSetHelper schemaSetHelper;
    }
}
