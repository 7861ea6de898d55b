/*
 * Reads a typed view-state entry and returns the given default when the key is absent or holds
 * null.
 */
namespace JALRERIX.Tools.WebControls.MForm.Controls.Helper
{
	using System.Web.UI;

	public static class ViewStateHelper
	{
		public static T GetValue<T>(this StateBag viewState, string keyName, T defaultValue)
		{
			if (viewState[keyName] != null)
			{
				return (T)viewState[keyName];
			}

			return defaultValue;
		}
	}
}
