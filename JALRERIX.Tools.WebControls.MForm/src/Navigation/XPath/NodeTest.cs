namespace JALRERIX.Tools.WebControls.MForm.Navigation.XPath
{
	/// <summary>
	/// Which nodes a step moves to.
	/// </summary>
	public abstract class NodeTest
	{
		/// <summary>
		/// The test as written in a path.
		/// </summary>
		public abstract string Text { get; }
	}
}
