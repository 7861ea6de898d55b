/*
 * Lets a subclass act on the Init, Load and PreRender stages of a control of type T and of each of
 * its items. It does this by forwarding those events to empty virtual hooks that the subclass can
 * override. Item hooks start only after OnItemCreatedInternal has subscribed them, and they stop
 * after OnItemRemovedInternal.
 */
using System;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Modifiers
{
	public abstract class Modifier<T, TItem> where T : Offspring where TItem : Items.OffspringItem
	{
		/// <summary>
		/// The sender is cast with as, so a sender that is not a T reaches the hook as null. The
		/// item forwarders below work the same way with TItem.
		/// </summary>
		internal void OnBasisInitInternal (object sender, EventArgs e) { OnBasisInit (sender as T, e); }
		internal void OnBasisLoadInternal (object sender, EventArgs e) { OnBasisLoad (sender as T, e); }
		internal void OnBasisPreRenderInternal (object sender, EventArgs e) { OnBasisPreRender (sender as T, e); }

		internal void OnItemCreatedInternal (object sender, JALRERIX.Tools.WebControls.MForm.Controls.Items.OffspringItemEventArgs e)
		{
			// Calling this twice for one item subscribes twice, so each item hook would then run
			// twice per stage.
			e.Item.Init += OnItemInitInternal;
			e.Item.Load += OnItemLoadInternal;
			e.Item.PreRender += OnItemPreRenderInternal;
		}

		/// <summary>
		/// Unhooks the per-item stages from an item, when the modifier is taken away.
		/// </summary>
		internal void OnItemRemovedInternal (JALRERIX.Tools.WebControls.MForm.Controls.Items.OffspringItem item)
		{
			item.Init -= OnItemInitInternal;
			item.Load -= OnItemLoadInternal;
			item.PreRender -= OnItemPreRenderInternal;
		}

		/// <summary>
		/// These defaults are empty, so a subclass overrides only the stages it needs.
		/// </summary>
		protected virtual void OnBasisInit (T offspring, EventArgs e) { }
		protected virtual void OnBasisLoad (T offspring, EventArgs e) { }
		protected virtual void OnBasisPreRender (T offspring, EventArgs e) { }

		protected virtual void OnItemInit (TItem offspringItem, EventArgs e) { }
		protected virtual void OnItemLoad (TItem offspringItem, EventArgs e) { }
		protected virtual void OnItemPreRender (TItem offspringItem, EventArgs e) { }

		void OnItemInitInternal (object sender, EventArgs e) { OnItemInit (sender as TItem, e); }
		void OnItemLoadInternal (object sender, EventArgs e) { OnItemLoad (sender as TItem, e); }
		void OnItemPreRenderInternal (object sender, EventArgs e) { OnItemPreRender (sender as TItem, e); }
	}
}
