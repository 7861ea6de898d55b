namespace JALRERIX.Tools.WebControls.MForm.Controls.Items
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Web.UI;
	using System.Xml.XPath;
	using JALRERIX.Tools.WebControls.MForm.Controls.Additions;
	using JALRERIX.Tools.WebControls.MForm.Controls.Validators;
	using JALRERIX.Tools.WebControls.MForm.Generator;

	/// <summary>
	/// One entry of a basis: the data node at <see cref="Index"/> (1-based) and the controls that
	/// show it.
	/// </summary>
	public abstract class OffspringItem : Control, INamingContainer
	{
		protected OffspringItem(Offspring basis, int index)
		{
			Basis = basis;
			Index = index;
			ID = Offspring.ItemID(index);
			Additions = new AdditionsDataControl(basis.Additions);
			Controls.Add(Additions);
		}

		public int Index { get; private set; }

		public Offspring Basis { get; private set; }

		public OffspringItem ParentItem
		{
			get { return Basis.ParentItem; }
		}

		public FormBuilderMode Mode
		{
			get { return Basis.Mode; }
		}

		public string DisplayName
		{
			get { return Basis.DisplayName; }
		}

		public AdditionsDataControl Additions { get; private set; }

		/// <summary>
		/// Gets the data node of this entry; null for an entry without data.
		/// </summary>
		public IXPathNavigable DataNode { get; internal set; }

		/// <summary>
		/// Gets the items of the bases this entry holds.
		/// </summary>
		internal virtual IEnumerable<OffspringItem> ChildItems
		{
			get { return Enumerable.Empty<OffspringItem>(); }
		}

		/// <summary>
		/// Gets the nearest item a control sits in; null outside of any item.
		/// </summary>
		internal static OffspringItem Containing(Control control)
		{
			for (Control parent = control.Parent; parent != null; parent = parent.Parent)
			{
				var item = parent as OffspringItem;
				if (item != null) return item;
			}
			return null;
		}

		/// <summary>
		/// Asks each constraint of this entry and of the entries below it; every failed constraint
		/// adds an error cause to the validator.
		/// </summary>
		public bool Validate(RootValidator validator)
		{
			bool valid = true;
			foreach (Constraint constraint in Additions.Constraints)
			{
				if (!constraint.IsValid(this))
				{
					validator.ErrorCauses.Add(new ErrorCause(constraint.InfoText));
					valid = false;
				}
			}
			foreach (OffspringItem item in ChildItems)
			{
				valid &= item.Validate(validator);
			}
			return valid;
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "MForm-Item");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			RenderChildren(writer);
			writer.RenderEndTag();
		}
	}
}
