using System.Collections.Generic;
using System.Linq;
using JALRERIX.Tools.WebControls.MForm.Navigation.XPath;

namespace JALRERIX.Tools.WebControls.MForm.Navigation
{
	/// <summary>
	/// Selects the union of its parts' results, in the order of the parts.
	/// </summary>
	public class CompoundLocationStepNavigator<T> : LocationStepNavigator<T, CompoundLocationStep>
	{
		public CompoundLocationStepNavigator(INavigator<T> parent, CompoundLocationStep locator)
			: base(parent, locator)
		{
		}

		public override IEnumerable<T> Select()
		{
			return Locator.CompoundElements.SelectMany(step => Create(Parent, step).Select()).Distinct();
		}
	}
}
