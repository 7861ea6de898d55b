/*
 * Describes a parameter by its name and path attributes and renders them onto an empty s element,
 * so the values are carried in the page markup.
 */
using System.ComponentModel;
using System.Web.UI;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Additionals
{
    [DesignTimeVisible(false)]
    public class ServiceParameter : Control
    {
        /// <summary>
        /// The StateBag is created case-insensitive, so "Name" and "name" read and write the same
        /// entry.
        /// </summary>
        System.Web.UI.AttributeCollection attributes = new System.Web.UI.AttributeCollection(new StateBag(true));

        public System.Web.UI.AttributeCollection Attributes
        {
            get { return attributes; }
        }

        public string Name
        {
            get { return Attributes["name"]; }
            set { Attributes["name"] = value; }
        }

        public string Path
        {
            get { return Attributes["path"]; }
            set { Attributes["path"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Every stored attribute is written, including ones set directly through Attributes;
            // with none set, a bare element is rendered.
            foreach (string attribute in Attributes.Keys)
                writer.AddAttribute(attribute, Attributes[attribute]);

            writer.RenderBeginTag(HtmlTextWriterTag.S);
            writer.RenderEndTag();
        }
    }
}
