/*
 * Abstract query over one node of type T for walking a tree. Subclasses find children by name,
 * prefix or local name, and find the parent and the descendants. They also test the node's name,
 * position and element or attribute kind.
 */
using System.Collections.Generic;

namespace JALRERIX.Tools.WebControls.MForm.Navigation
{
	public abstract class NavigatorQuery<T>
	{
		private T item;

		protected NavigatorQuery(T item)
		{
			Item = item;
		}

		protected T Item
		{
			get { return item; }
			private set { item = value; }
		}

		public abstract IEnumerable<T> FindChildren();
		public abstract IEnumerable<T> FindChildrenByName(string name);
		public abstract IEnumerable<T> FindChildrenByPrefix(string prefix);
		public abstract IEnumerable<T> FindChildrenByLocalName(string localName);
		public abstract IEnumerable<T> DescendantsAndSelf { get; }
		public abstract T FindParent();
		public abstract bool NameEquals(string name);
		public abstract bool IndexEquals(int position);
		public abstract bool IsElement();
		public abstract bool IsAttribute();
	}
}
