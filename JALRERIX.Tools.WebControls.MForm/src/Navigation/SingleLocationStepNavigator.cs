/*
 * Turns one parsed single location step into a chain of navigators and runs it: the node test
 * becomes a navigator over the parent's results, and each predicate wraps the navigator before it,
 * in the order the step lists them. Select builds the chain anew on each call, so a change to the
 * step's Predicates collection shows in the next selection.
 */
using System;
using System.Collections.Generic;
using JALRERIX.Tools.WebControls.MForm.Navigation.NodeTests;
using JALRERIX.Tools.WebControls.MForm.Navigation.Predicates;
using JALRERIX.Tools.WebControls.MForm.Navigation.XPath;
using JALRERIX.Tools.WebControls.MForm.Navigation.XPath.NodeTests;
using JALRERIX.Tools.WebControls.MForm.Navigation.XPath.Predicates;

namespace JALRERIX.Tools.WebControls.MForm.Navigation
{
	/// <summary>
	/// Selects the nodes of the step's node test, then keeps those all its predicates hold for.
	/// </summary>
	public class SingleLocationStepNavigator<T> : LocationStepNavigator<T, SingleLocationStep>
	{
		public SingleLocationStepNavigator(INavigator<T> parent, SingleLocationStep locator)
			: base(parent, locator)
		{
		}

		public override IEnumerable<T> Select()
		{
			INavigator<T> navigator = CreateNodeTestNavigator(Parent, Locator.NodeTest);
			foreach (Predicate predicate in Locator.Predicates)
			{
				// Each predicate filters what the one before kept, so predicates [a, b] give the
				// chain node test, then a, then b.
				navigator = CreatePredicateNavigator(navigator, predicate);
			}
			return navigator.Select();
		}

		private static INavigator<T> CreateNodeTestNavigator(INavigator<T> parent, NodeTest nodeTest)
		{
			if (nodeTest is AllTest) return new AllTestNavigator<T>(parent, (AllTest)nodeTest);
			if (nodeTest is SelfTest) return new SelfTestNavigator<T>(parent, (SelfTest)nodeTest);
			if (nodeTest is DescendantOrSelfTest) return new DescendantOrSelfTestNavigator<T>(parent, (DescendantOrSelfTest)nodeTest);
			if (nodeTest is AllWithLocalNameTest) return new AllWithLocalNameTestNavigator<T>(parent, (AllWithLocalNameTest)nodeTest);
			if (nodeTest is AllInNamespaceTest) return new AllInNamespaceTestNavigator<T>(parent, (AllInNamespaceTest)nodeTest);
			// Any NodeTest subclass other than the five above throws here, when Select runs rather
			// than when the step is built.
			throw new InvalidOperationException("Unknown node test type:" + nodeTest.GetType().Name);
		}

		private static INavigator<T> CreatePredicateNavigator(INavigator<T> parent, Predicate predicate)
		{
			if (predicate is NamePredicate) return new NamePredicateNavigator<T>(parent, (NamePredicate)predicate);
			// NamePredicate is the only predicate type mapped; any other kind, a ComplexPredicate
			// among them, ends in this throw.
			throw new InvalidOperationException("Unknown predicate type:" + predicate.GetType().Name);
		}
	}
}
