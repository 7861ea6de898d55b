/*
 * Form item for an XML schema element that acts as a substitution. It takes the element's
 * occurrence bounds straight from the schema. Its qualified-name text is built once through
 * QualifiedNameTextCreator, using the form builder, and then reused.
 */
#region Using Directives

using System;
using System.Xml.Schema;

#endregion

namespace JALRERIX.Tools.WebControls.MForm.Generator {

    public class FormSubstitution: FormItem<XmlSchemaElement> {

        #region Attributes

        /// <summary>
        /// Caches the qualified-name text. It stays null until the QualifiedName getter first runs.
        /// </summary>
        private string qualifiedName;

        #endregion

        #region Constructors

        #region FormSubstitution

        public FormSubstitution (FormBuilder builder, FormVisited parent, XmlSchemaElement schemaObject) : base (builder, parent, schemaObject) { }

        #endregion

        #endregion
        #region Properties

        #region QualifiedName

        public override string QualifiedName {
            get {
                // The text is built only on the first read. If the creator returns null, it is
                // built again on the next read.
                if (qualifiedName == null) {
                    QualifiedNameTextCreator qualifiedNameTextCreator = new QualifiedNameTextCreator (SchemaObject.QualifiedName, Builder);
                    qualifiedName = qualifiedNameTextCreator.QualifiedNameText;
                }

                return qualifiedName;
            }
        }

        #endregion
        #region SchemaObjectMaxOccurs

        protected override Decimal SchemaObjectMaxOccurs {
            // Passes the element's maxOccurs straight through, as the decimal that
            // XmlSchemaElement exposes.
            get { return SchemaObject.MaxOccurs; }
        }

        #endregion
        #region SchemaObjectMinOccurs

        protected override Decimal SchemaObjectMinOccurs {
            get { return SchemaObject.MinOccurs; }
        }

        #endregion

        #endregion

    }

}
