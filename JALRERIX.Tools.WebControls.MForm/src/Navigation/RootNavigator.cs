using System.Collections.Generic;
using JALRERIX.Tools.WebControls.MForm.Controls;
using JALRERIX.Tools.WebControls.MForm.Controls.Items;

namespace JALRERIX.Tools.WebControls.MForm.Navigation
{
	/// <summary>
	/// The start of a path over a Root's items: selects the node above the Root's items (null),
	/// whose children are those items, as the document node is in XPath.
	/// </summary>
	internal class RootNavigator : INavigator<OffspringItem>
	{
		private readonly Root root;

		public RootNavigator(Root root)
		{
			this.root = root;
		}

		public IEnumerable<OffspringItem> Select()
		{
			return new OffspringItem[] { null };
		}

		public NavigatorQuery<OffspringItem> Query(OffspringItem item)
		{
			return item == null ? (NavigatorQuery<OffspringItem>)new RootQuery(root) : new OffspringQuery(item);
		}
	}
}
