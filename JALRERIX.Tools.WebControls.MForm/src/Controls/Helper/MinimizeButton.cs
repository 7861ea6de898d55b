namespace JALRERIX.Tools.WebControls.MForm.Controls.Helper
{
	using System.Web.UI.WebControls;

	/// <summary>
	/// Title button that folds an entry; FormTitleControl keeps it hidden.
	/// </summary>
	public class MinimizeButton : Button
	{
		public MinimizeButton()
		{
			CssClass = "Minimize";
			OnClientClick = "return false;";
		}
	}
}
