namespace JALRERIX.Tools.WebControls.MForm.Navigation.XPath
{
	/// <summary>
	/// A condition the nodes of a step must fulfil to be kept.
	/// </summary>
	public abstract class Predicate
	{
	}
}
