namespace JALRERIX.Tools.WebControls.MForm.Controls.Items
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Web.UI;
	using JALRERIX.Tools.WebControls.MForm.Controls.Titles;

	/// <summary>
	/// An entry that holds the bases of its owner's Contents and hands them its data node.
	/// </summary>
	public abstract class OffspringsOwnerItem : OffspringItem
	{
		protected OffspringsOwnerItem(OffspringsOwner basis, int index)
			: base(basis, index)
		{
			// The title comes before the additions: it adds a TitleAddition to them when it
			// prerenders.
			Title = new FormTitleControl(this);
			Controls.AddAt(0, Title);
			if (basis.Contents != null)
			{
				basis.Contents.InstantiateIn(this);
			}
		}

		public FormTitleControl Title { get; private set; }

		/// <summary>
		/// Gets the bases laid out in this entry, in markup order.
		/// </summary>
		public IEnumerable<Offspring> Offsprings
		{
			get { return FindOffsprings(this); }
		}

		internal override IEnumerable<OffspringItem> ChildItems
		{
			get { return Offsprings.SelectMany(offspring => offspring.Items); }
		}

		protected override void OnDataBinding(EventArgs e)
		{
			foreach (Offspring offspring in Offsprings)
			{
				offspring.DataSource = DataNode;
			}
			base.OnDataBinding(e);
		}

		private static IEnumerable<Offspring> FindOffsprings(Control container)
		{
			foreach (Control control in container.Controls)
			{
				var offspring = control as Offspring;
				if (offspring != null)
				{
					yield return offspring;
				}
				else if (!(control is OffspringItem))
				{
					foreach (Offspring inner in FindOffsprings(control))
					{
						yield return inner;
					}
				}
			}
		}
	}
}
