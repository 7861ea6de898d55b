using System.Collections.Generic;
using System.Linq;
using JALRERIX.Tools.WebControls.MForm.Navigation.XPath.NodeTests;

namespace JALRERIX.Tools.WebControls.MForm.Navigation.NodeTests
{
	/// <summary>
	/// Matches the children of each current result whose prefix is the locator's.
	/// </summary>
	public class AllInNamespaceTestNavigator<T> : NodeTestNavigator<T, AllInNamespaceTest>
	{
		public AllInNamespaceTestNavigator(INavigator<T> parent, AllInNamespaceTest locator)
			: base(parent, locator)
		{
		}

		public override IEnumerable<T> Select()
		{
			return CurrentResults().SelectMany(item => Query(item).FindChildrenByPrefix(Locator.Prefix));
		}
	}
}
