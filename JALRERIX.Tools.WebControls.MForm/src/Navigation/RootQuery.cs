/*
 * Gives path navigation a top node, represented by null, above a Root's items, so a first step
 * such as "a" finds the Root's items the way a later step finds an item's children. Child lookups
 * filter root.Items with the same name tests StaticOffspringQuery applies to items, while each
 * question about the node itself (name, index, kind, parent) answers false or null.
 */
using System.Collections.Generic;
using System.Linq;
using JALRERIX.Tools.WebControls.MForm.Controls;
using JALRERIX.Tools.WebControls.MForm.Controls.Items;

namespace JALRERIX.Tools.WebControls.MForm.Navigation
{
	/// <summary>
	/// Answers for the node above a Root's items (null): its children are the Root's items; it has
	/// no name, index or parent.
	/// </summary>
	internal class RootQuery : NavigatorQuery<OffspringItem>
	{
		private readonly Root root;

		public RootQuery(Root root)
			: base(null)
		{
			this.root = root;
		}

		public override IEnumerable<OffspringItem> DescendantsAndSelf
		{
			// Lists the null node first, then each root item followed by all items below it,
			// parent before children, so "//" from the top also reaches every top-level item.
			get { return new OffspringItem[] { null }.Concat(root.Items.SelectMany(StaticOffspringQuery.GetDescendantsAndSelf)); }
		}

		public override IEnumerable<OffspringItem> FindChildren()
		{
			return root.Items;
		}

		public override IEnumerable<OffspringItem> FindChildrenByName(string name)
		{
			return root.Items.Where(item => StaticOffspringQuery.NameEquals(item, name));
		}

		public override IEnumerable<OffspringItem> FindChildrenByPrefix(string prefix)
		{
			return root.Items.Where(item => StaticOffspringQuery.PrefixEquals(item, prefix));
		}

		public override IEnumerable<OffspringItem> FindChildrenByLocalName(string localName)
		{
			return root.Items.Where(item => StaticOffspringQuery.LocalNameEquals(item, localName));
		}

		/// <summary>
		/// Null, as nothing lies above the top node.
		/// </summary>
		public override OffspringItem FindParent()
		{
			return null;
		}

		public override bool NameEquals(string name)
		{
			return false;
		}

		public override bool IndexEquals(int position)
		{
			return false;
		}

		public override bool IsElement()
		{
			return false;
		}

		public override bool IsAttribute()
		{
			return false;
		}
	}
}
