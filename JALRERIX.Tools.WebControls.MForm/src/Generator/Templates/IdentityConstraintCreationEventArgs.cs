/*
 * Event data holding one XML schema identity constraint, which any holder of these arguments can
 * read or replace.
 */
using System;
using System.Xml.Schema;

namespace JALRERIX.Tools.WebControls.MForm.Generator.Templates
{
    public class IdentityConstraintCreationEventArgs : EventArgs
    {
        private XmlSchemaIdentityConstraint schemaConstraint;

        public XmlSchemaIdentityConstraint SchemaConstraint
        {
            get { return schemaConstraint; }
            set { schemaConstraint = value; }
        }
    }
}
