/*
 * Hands its predicates, given either as objects or as texts, straight to the complex predicate
 * base without adding behavior.
 */
using System;

namespace JALRERIX.Tools.WebControls.MForm.Navigation.XPath.Predicates {
	public class ConjunctionPredicate : ComplexPredicate {
		public ConjunctionPredicate(params Predicate[] predicates) : base(predicates) {
		}

		public ConjunctionPredicate(params string[] texts) : base(texts) {
		}
	}

}
