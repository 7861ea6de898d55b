namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions
{
	using JALRERIX.Tools.WebControls.MForm.Controls.Items;

	/// <summary>
	/// An addition that checks its entry on the server; its InfoText is the error text.
	/// </summary>
	public abstract class Constraint : Addition
	{
		public abstract bool IsValid(OffspringItem item);
	}
}
