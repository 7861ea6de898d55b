/*
 * Base for navigators that filter the parent navigator's selection with a per-node test. A
 * subclass supplies the test through Matches, or replaces it through PredicateFunction.
 */
using System;
using System.Linq;

using JALRERIX.Tools.WebControls.MForm.Navigation.Predicates;
using JALRERIX.Tools.WebControls.MForm.Navigation.XPath;

namespace JALRERIX.Tools.WebControls.MForm.Navigation.Predicates
{
	public abstract class PredicateNavigator<T, TPredicate> : Navigator<T, TPredicate>, IPredicateNavigator<T>, INavigator<T> where TPredicate : Predicate
	{
		public abstract bool Matches (T navigable);

		public virtual Func<T, bool> PredicateFunction { get { return Matches; } }

		protected PredicateNavigator (INavigator<T> parent, TPredicate locator)
			: base (parent, locator) { }

		public override System.Collections.Generic.IEnumerable<T> Select ()
		{
			// Where filters lazily, so the test runs on each parent node only when the result is
			// enumerated, and again on every new enumeration.
			return Parent.Select ().Where (PredicateFunction);
		}
	}
}
