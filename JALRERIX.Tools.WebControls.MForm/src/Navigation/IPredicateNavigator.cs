namespace JALRERIX.Tools.WebControls.MForm.Navigation
{
	/// <summary>
	/// Marks the navigators that filter their parent's results instead of moving to other nodes.
	/// </summary>
	public interface IPredicateNavigator<T> : INavigator<T>
	{
	}
}
