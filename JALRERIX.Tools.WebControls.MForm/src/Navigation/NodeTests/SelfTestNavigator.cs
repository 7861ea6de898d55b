/*
 * Navigator for the XPath self node test. Selecting with it gives back the current results
 * unchanged.
 */
#region Using Directives

using System.Collections.Generic;

using JALRERIX.Tools.WebControls.MForm.Navigation.XPath.NodeTests;

#endregion

namespace JALRERIX.Tools.WebControls.MForm.Navigation.NodeTests {
	internal class SelfTestNavigator<T> : NodeTestNavigator<T, SelfTest> {

		#region Constructors

		#region SelfTestNavigator

		public SelfTestNavigator (INavigator<T> parent, SelfTest locator) : base (parent, locator) { }

		#endregion
		
		#endregion

		#region Methods

		#region Select

		public override IEnumerable<T> Select () {
			// A self test keeps the current node, so it applies no filter.
			return CurrentResults ();
		}

		#endregion

		#endregion

	}

}
