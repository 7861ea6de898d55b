namespace JALRERIX.Tools.WebControls.MForm.Controls.Items
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Web.UI;
	using JALRERIX.Tools.WebControls.MForm.Controls.Helper;
	using JALRERIX.Tools.WebControls.MForm.Generator;

	/// <summary>
	/// An entry of a Choice: a ChoiceBox picks the option; only the chosen option is shown.
	/// </summary>
	public class ChoiceItem : OffspringsOwnerItem
	{
		public ChoiceItem(Choice basis, int index)
			: base(basis, index)
		{
			ChoiceBox = new ChoiceBox(this) { ID = "Choice" };
			Controls.AddAt(Controls.IndexOf(Title) + 1, ChoiceBox);
		}

		public ChoiceBox ChoiceBox { get; private set; }

		/// <summary>
		/// Gets the option chosen in the ChoiceBox; null when none is.
		/// </summary>
		public Offspring Chosen
		{
			get
			{
				string name = ChoiceBox.SelectedValue;
				return Offsprings.FirstOrDefault(offspring => !string.IsNullOrEmpty(name) && offspring.Name == name);
			}
		}

		internal override IEnumerable<OffspringItem> ChildItems
		{
			get { return Chosen == null ? Enumerable.Empty<OffspringItem>() : Chosen.Items; }
		}

		/// <summary>
		/// Chooses the first option that has data under this entry's node.
		/// </summary>
		protected override void OnDataBinding(EventArgs e)
		{
			base.OnDataBinding(e);
			if (DataNode == null) return;
			var navigator = DataNode.CreateNavigator();
			foreach (Offspring option in Offsprings)
			{
				if (navigator.Select(option.XPathString, option.Manager).Count > 0)
				{
					ChoiceBox.SelectedValue = option.Name;
					break;
				}
			}
		}

		/// <summary>
		/// The options not chosen are left out in View mode and hidden in Edit mode, where the
		/// browser can show them when the choice changes.
		/// </summary>
		protected override void RenderChildren(HtmlTextWriter writer)
		{
			var chosen = Chosen;
			foreach (Control control in Controls)
			{
				var option = control as Offspring;
				if (option != null && option != chosen)
				{
					if (Mode == FormBuilderMode.View) continue;
					option.Style[HtmlTextWriterStyle.Display] = "none";
				}
				else if (option != null)
				{
					option.Style.Remove(HtmlTextWriterStyle.Display);
				}
				control.RenderControl(writer);
			}
		}
	}
}
