/*
 * Event data pairing a list item with an option value string, both settable by handlers.
 */
using System;
using System.Web.UI.WebControls;

namespace JALRERIX.Tools.WebControls.MForm.Generator.Templates {
	public class ListItemCreationEventArgs : EventArgs {
		public ListItem ListItem { get; set; }
		public string OptionValue { get; set; }
	}

}
