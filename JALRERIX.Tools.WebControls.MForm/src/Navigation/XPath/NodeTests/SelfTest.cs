namespace JALRERIX.Tools.WebControls.MForm.Navigation.XPath.NodeTests
{
	/// <summary>
	/// The node itself.
	/// </summary>
	public class SelfTest : NodeTest
	{
		public override string Text
		{
			get { return "."; }
		}
	}
}
