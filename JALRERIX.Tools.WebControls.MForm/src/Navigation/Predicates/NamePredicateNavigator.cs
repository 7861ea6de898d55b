/*
 * Keeps each node from the parent's selection whose name, as read through Query, equals the name
 * held by the NamePredicate locator.
 */
using JALRERIX.Tools.WebControls.MForm.Navigation.XPath.Predicates;

namespace JALRERIX.Tools.WebControls.MForm.Navigation.Predicates
{
	public class NamePredicateNavigator<T> : PredicateNavigator<T, NamePredicate>
	{
		public NamePredicateNavigator (INavigator<T> parent, NamePredicate locator)
			: base (parent, locator) { }

		public override bool Matches (T navigable) { return Query (navigable).NameEquals (Locator.Name); }
	}
}
