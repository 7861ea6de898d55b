/*
 * Holds one name/value pair and converts it to and from an element whose name and value children
 * sit in the annotations namespace. ToXml creates its nodes with the document of the Annotator
 * reached through item, so item must be set first. FromXml needs no owner and leaves item unset.
 */
namespace JALRERIX.Tools.Xml.Schema.Annotations {
    using System.Xml;
    using System.Xml.Schema;
    using JALRERIX.Tools.Xml.Schema;

    public class XsaAttrib {
        public const string AttributeName = "attribute";
        public const string NameName = "name";
        public const string ValueName = "value";

        public Item item;

        /// <summary>
        /// Reads through item, so it throws NullReferenceException while item is null.
        /// </summary>
        public Annotator Owner {
            get {
                return this.item.owner;
            }
        }
        public string Name;
        public string Value;

        public XsaAttrib(string name, string value) {
            this.Name = name;
            this.Value = value;
        }

        public virtual XmlNode ToXml() {
            XmlElement result = this.Owner.Doc.CreateElement(XsaAttrib.AttributeName, "urn:bm:tools:xml:schema:annotations");
            XmlElement name = this.Owner.Doc.CreateElement(XsaAttrib.NameName, "urn:bm:tools:xml:schema:annotations");
            XmlElement value = this.Owner.Doc.CreateElement(XsaAttrib.ValueName, "urn:bm:tools:xml:schema:annotations");
            // InnerXml parses the string as markup, so a Name or Value with unbalanced tags throws
            // XmlException here. FromXml reads InnerXml back, so markup survives the round trip.
            name.InnerXml = this.Name;
            value.InnerXml = this.Value;
            result.AppendChild(name);
            result.AppendChild(value);
            return result;
        }

        public static XsaAttrib FromXml(XmlElement x) {
            return new XsaAttrib(
                x[XsaAttrib.NameName, "urn:bm:tools:xml:schema:annotations"].InnerXml,
                x[XsaAttrib.ValueName, "urn:bm:tools:xml:schema:annotations"].InnerXml
            );
        }
    }
}
