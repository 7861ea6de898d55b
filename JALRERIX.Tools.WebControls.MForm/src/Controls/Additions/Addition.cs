#region using

using JALRERIX.Tools.WebControls.MForm.Controls.Helper;
using JALRERIX.Tools.WebControls.MForm.Controls.Items;
using JALRERIX.Tools.WebControls.MForm.ScriptReferences;
using System;
using System.ComponentModel;
using System.Linq;
using System.Web.Script.Serialization;
using System.Web.UI;
using AjaxControlToolkit;

#endregion

namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions
{
    /// <summary>
    /// Represents the base for all additions
    /// </summary>
    [ParseChildren(true)]
    [ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Additions.Addition.js")]
    [DesignTimeVisible(false)]
    public abstract class Addition : Control
    {
        #region Fields

        private String infoText;

        #endregion
        /// <summary>
        /// Gets or sets the text to be displayed.
        /// </summary>
        /// <value>The text to be displayed.</value>
        [AttributeProperty(Name = "infoText")]
        [Localizable(true)]
        public virtual String InfoText
        {
            get => infoText;
            set => infoText = value;
        }

        /// <summary>
        /// Gets the owner.
        /// </summary>
        /// <value>The owner item.</value>
        public OffspringItem Owner
        {
            get
            {
                // The addition is expected to sit inside a container that is itself inside the
                // item. Otherwise this is null.
                return Parent.Parent as OffspringItem;
            }
        }

        [AttributeProperty(Name = "cls")]
        public virtual String TypeName
        {
            get
            {
                // Sent to the client as "cls". For a TitleAddition this gives
                // "JALRERIX.TitleAddition".
                return "JALRERIX." + this.GetType().Name;
            }
        }

        /// <summary>
        ///     Gets a JavaScript serializer which can be used to create a JSON string from the attached attributes.
        /// </summary>
        protected virtual JavaScriptSerializer JsonSerializer
        {
            get
            {
                // A new serializer is built on every access, with the pairs converter registered
                // each time.
                JavaScriptSerializer s = new JavaScriptSerializer();
                CompareConstraintJavaScriptConverter pairsConverter = new CompareConstraintJavaScriptConverter();
                s.RegisterConverters(new[] { pairsConverter });
                return s;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Include the MForm resources
            ScriptIncluder.IncludeResources(this);
        }

        /// <summary>
        ///     Renders the control.
        /// </summary>
        /// <param name="writer">
        ///     An <see cref="HtmlTextWriter">HtmlTextWriter</see> that is used to write.
        /// </param>
        protected override void Render(HtmlTextWriter writer)
        {
            // Writes only a JSON array of the attached properties, with no surrounding HTML
            // element.
            writer.Write(JsonSerializer.Serialize(AttributeAttacher.GetJsonProperties(this).ToArray()));
        }
    }
}
