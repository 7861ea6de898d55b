namespace JALRERIX.Tools.WebControls.MForm.Controls.Menu
{
    using AjaxControlToolkit;
    using JALRERIX.Tools.WebControls.MForm.Controls.Helper;
    using System.ComponentModel;
    using System.Web.UI;

    /// <summary>
    /// The tab buttons.
    /// </summary>
    [ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Menu.TabButtons.js")]
    public class TabButtons : MenuContainer
    {
        /// <summary>
        /// The count empty containers.
        /// </summary>
        private bool countEmptyContainers = true;

        /// <summary>
        /// The depth.
        /// </summary>
        private int depth = 2;

        /// <summary>
        /// Gets or sets a value indicating whether count empty containers.
        /// </summary>
        [AttributeProperty(Name = "countEmptyContainers")]
        [DefaultValue(true)]
        public bool CountEmptyContainers
        {
            get
            {
                return this.countEmptyContainers;
            }

            set
            {
                this.countEmptyContainers = value;
            }
        }

        /// <summary>
        /// Gets or sets the depth.
        /// </summary>
        [AttributeProperty(Name = "depth")]
        [DefaultValue(2)]
        public int Depth
        {
            get
            {
                return this.depth;
            }

            set
            {
                // No range check is made, so zero or negative depths are stored as given.
                this.depth = value;
            }
        }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>TabMenu</value>
        public override string ID
        {
            get
            {
                // The getter always returns "TabMenu" whatever was set, so every instance reports
                // the same ID; the setter still stores the value in the base, where the getter
                // never reads it.
                return "TabMenu";
            }

            set
            {
                base.ID = value;
            }
        }

        /// <summary>
        /// The add attributes to render.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            // Property-driven attributes such as countEmptyContainers and depth are added before
            // the base attributes are written.
            AttributeAttacher.AddAttributesFromProperties(this, writer);
            base.AddAttributesToRender(writer);
        }
    }
}
