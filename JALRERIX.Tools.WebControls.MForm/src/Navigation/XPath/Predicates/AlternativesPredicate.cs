/*
 * Passes either predicates or strings straight to ComplexPredicate and adds no behavior of its
 * own.
 */
using System;

namespace JALRERIX.Tools.WebControls.MForm.Navigation.XPath.Predicates {
  public class AlternativesPredicate : ComplexPredicate {

    public AlternativesPredicate(params Predicate[] predicates)
    : base(predicates ) {  }

    public AlternativesPredicate(params string[] texts)
    : base(texts) { }
  }

}
