using System.Collections.Generic;

namespace JALRERIX.Tools.WebControls.MForm.Navigation
{
	/// <summary>
	/// A navigator driven by a locator (a location step, node test or predicate) applied to the
	/// results of its parent.
	/// </summary>
	public abstract class Navigator<T, TLocator> : INavigator<T>
	{
		protected Navigator(INavigator<T> parent, TLocator locator)
		{
			Parent = parent;
			Locator = locator;
		}

		public INavigator<T> Parent { get; private set; }

		public TLocator Locator { get; private set; }

		/// <summary>
		/// Asks the parent, so every navigator of a chain uses the query of the chain's start.
		/// </summary>
		public NavigatorQuery<T> Query(T item)
		{
			return Parent.Query(item);
		}

		public abstract IEnumerable<T> Select();
	}
}
