namespace JALRERIX.Tools.WebControls.MForm.Controls.Helper
{
	using System.Collections.ObjectModel;

	/// <summary>
	/// The css classes of a control, rendered as one class attribute.
	/// </summary>
	public class CssClasses : Collection<string>
	{
		public override string ToString()
		{
			return string.Join(" ", this);
		}
	}
}
