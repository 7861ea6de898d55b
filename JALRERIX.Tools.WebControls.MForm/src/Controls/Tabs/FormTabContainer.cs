namespace JALRERIX.Tools.WebControls.MForm.Controls.Tabs
{
    using System.ComponentModel;

    /// <summary>
    /// The form tab container.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormTabContainer : TabContainer
    {
        /// <summary>
        /// Gets the client ID.
        /// </summary>
        public override string ClientID
        {
            get
            {
                // The client ID follows the naming container's parent rather than the naming
                // container itself; this throws if either NamingContainer or its Parent is null.
                return this.NamingContainer.Parent.ClientID + "_" + this.ID;
            }
        }
    }
}
