/*
 * Builds a ListBoxValueHandler each time the template is instantiated, fills its list box with the
 * options collected from markup or through AddListItem, and adds it to the container.
 */
namespace JALRERIX.Tools.WebControls.MForm.Controls.DefaultTemplates
{
	using System.Collections.ObjectModel;
	using System.Globalization;
	using JALRERIX.Tools.WebControls.MForm.Controls;
	using JALRERIX.Tools.WebControls.MForm.Controls.ValueHandlers;
	using System.Web.UI;
	using System.Web.UI.WebControls;


	/// <summary>
	/// A template for the visualization of a list box with the given options.
	/// </summary>
	public class ListBoxValueHandlerTemplate : ITemplate
	{
        private Collection<ListItem> options = new Collection<ListItem>(); 

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<ListItem> Options
        {
            get { return options; }
        }

        public void AddListItem(ListItem item)
        {
            Options.Add(item);
        }

		public void InstantiateIn(Control container)
		{
			var control = new ListBoxValueHandler();
            // One visible row makes the browser draw the list as a drop-down.
            control.ListBox.Rows = 1;
		    foreach (var option in Options)
		    {
		        // New ListItem copies keep each handler's selection apart from the shared Options,
		        // which serve every instantiation.
		        control.ListBox.Items.Add(new ListItem(option.Text, option.Value));
		    }
			container.Controls.Add(control);
		}
	}
}
