namespace JALRERIX.Tools.WebControls.MForm.Navigation.XPath.NodeTests
{
	/// <summary>
	/// The node and all nodes below it; written as the empty step of "//".
	/// </summary>
	public class DescendantOrSelfTest : NodeTest
	{
		public override string Text
		{
			get { return "descendant-or-self::node()"; }
		}
	}
}
