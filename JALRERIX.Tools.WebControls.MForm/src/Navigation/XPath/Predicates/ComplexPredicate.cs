using System.Collections.ObjectModel;
using System.Linq;

namespace JALRERIX.Tools.WebControls.MForm.Navigation.XPath.Predicates
{
	/// <summary>
	/// A predicate made of other predicates; the subclass says how they are combined.
	/// </summary>
	public abstract class ComplexPredicate : Predicate
	{
		private readonly Collection<Predicate> predicates = new Collection<Predicate>();

		protected ComplexPredicate(params Predicate[] predicates)
		{
			foreach (Predicate predicate in predicates)
				this.predicates.Add(predicate);
		}

		/// <summary>
		/// Each text is a name, as in a name step.
		/// </summary>
		protected ComplexPredicate(params string[] texts)
			: this(texts.Select(text => (Predicate)new NamePredicate(text)).ToArray())
		{
		}

		public Collection<Predicate> Predicates
		{
			get { return predicates; }
		}
	}
}
