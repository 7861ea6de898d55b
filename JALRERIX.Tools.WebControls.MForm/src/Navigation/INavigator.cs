using System.Collections.Generic;

namespace JALRERIX.Tools.WebControls.MForm.Navigation
{
	/// <summary>
	/// One step of a query: selects nodes from what its parent selected.
	/// </summary>
	public interface INavigator<T>
	{
		IEnumerable<T> Select();

		/// <summary>
		/// Gives the query that answers structural questions about the node; the start of the
		/// chain decides which query type fits T.
		/// </summary>
		NavigatorQuery<T> Query(T item);
	}
}
