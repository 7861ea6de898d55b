namespace JALRERIX.Tools.WebControls.MForm.Controls.ValueHandlers
{
	using System.Web.UI.WebControls;

	/// <summary>
	/// A value handler that picks the value from a list box.
	/// </summary>
	public class ListBoxValueHandler : StandardWebControlValueHandler<ListBox>
	{
		public ListBoxValueHandler()
		{
			// A list box without an ID posts nothing.
			ListBox.ID = "ListBox";
		}

		public ListBox ListBox
		{
			get { return Control; }
		}
	}
}
