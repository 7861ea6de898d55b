using System.ComponentModel.Design;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using JALRERIX.Tools.Xml.Schema;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Additionals
{
  /// <summary>
    /// Describes an object through a sequence of description chunks.
    /// </summary>
    [AjaxControlToolkit.ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Additionals.CombinedDescriptor.js")]
    [ParseChildren(true, "DescriptionChunks")]
    public class CombinedDescriptor : Descriptor
    {
        //  Collections
        //
        private System.Collections.ObjectModel.Collection<DescriptionChunk> descriptionChunks = new System.Collections.ObjectModel.Collection<DescriptionChunk>();

        /// <summary>
        /// With ParseChildren naming this property, inner markup elements are parsed into this
        /// collection in declaration order.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public System.Collections.ObjectModel.Collection<DescriptionChunk> DescriptionChunks
        {
            // There is no setter, so the page parser and callers add to this one collection
            // instead of replacing it.
            get { return descriptionChunks; }
        }



        //  Methods
        //
        //  Operations
        //
        /// <summary>
        /// Add a text chunk at the end of the collection
        /// </summary>
        /// <param name="text">Text chunk to be added.</param>
        public void AddText(string text) { DescriptionChunks.Add(new TextDescription(text)); }

        /// <summary>
        /// Add a value chunk at the end of the collection
        /// </summary>
        /// <param name="path">Path of the value that the added chunk describes.</param>
        public void AddValue(string path) { DescriptionChunks.Add(new ValueDescription(path)); }



        //  Rendering
        //
        /// <summary>
        /// Render children
        /// </summary>
        /// <param name="writer"></param>
        protected override void RenderChildren(HtmlTextWriter writer)
        {
            // Chunks render in collection order, so markup order and AddText/AddValue call order
            // set the output order. The base method is not called, so only these chunks are
            // rendered, not the Controls collection; an empty collection renders nothing.
            foreach (DescriptionChunk chunk in DescriptionChunks) chunk.RenderControl(writer);
        }
    }
}
