using System;
using System.Collections.Generic;
using System.Linq;
using JALRERIX.Tools.WebControls.MForm.Controls.Items;

namespace JALRERIX.Tools.WebControls.MForm.Navigation
{
	/// <summary>
	/// Answers OffspringQuery's questions from the item tree: the children of an item are the items
	/// of the bases it holds (for a choice entry, those of the chosen option; a leaf entry has none),
	/// and an item's name is its basis' XPathName.
	/// </summary>
	public static class StaticOffspringQuery
	{
		public static IEnumerable<OffspringItem> GetDescendantsAndSelf(OffspringItem item)
		{
			return new[] { item }.Concat(FindChildren(item).SelectMany(GetDescendantsAndSelf));
		}

		public static IEnumerable<OffspringItem> FindChildren(OffspringItem item)
		{
			return item.ChildItems;
		}

		public static IEnumerable<OffspringItem> FindChildrenByName(OffspringItem item, string name)
		{
			return FindChildren(item).Where(child => NameEquals(child, name));
		}

		public static IEnumerable<OffspringItem> FindChildrenByLocalName(OffspringItem item, string localName)
		{
			return FindChildren(item).Where(child => LocalNameEquals(child, localName));
		}

		public static IEnumerable<OffspringItem> FindChildrenByPrefix(OffspringItem item, string prefix)
		{
			return FindChildren(item).Where(child => PrefixEquals(child, prefix));
		}

		/// <summary>
		/// An attribute is a leaf whose XPathName starts with "@"; every other item is an element.
		/// </summary>
		public static bool IsAttribute(OffspringItem item)
		{
			return item is LeafItem && item.Basis.XPathName.StartsWith("@", StringComparison.Ordinal);
		}

		public static bool IsElement(OffspringItem item)
		{
			return !IsAttribute(item);
		}

		public static bool NameEquals(OffspringItem item, string name)
		{
			return item.Basis.XPathName == name;
		}

		internal static bool LocalNameEquals(OffspringItem item, string localName)
		{
			return item.Basis.Name == localName;
		}

		internal static bool PrefixEquals(OffspringItem item, string prefix)
		{
			return item.Basis.XPathName.TrimStart('@').StartsWith(prefix + ":", StringComparison.Ordinal);
		}
	}
}
