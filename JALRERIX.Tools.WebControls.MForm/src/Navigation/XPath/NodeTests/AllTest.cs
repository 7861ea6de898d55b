/*
 * The "*" node test; its Text is the character a path uses.
 */
namespace JALRERIX.Tools.WebControls.MForm.Navigation.XPath.NodeTests
{
	/// <summary>
	/// Every child.
	/// </summary>
	public class AllTest : NodeTest
	{
		public override string Text
		{
			get { return "*"; }
		}
	}
}
