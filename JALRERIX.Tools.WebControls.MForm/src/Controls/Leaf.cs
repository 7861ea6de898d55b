namespace JALRERIX.Tools.WebControls.MForm.Controls
{
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Xml.Schema;
	using JALRERIX.Tools.WebControls.MForm.Controls.Helper;
	using JALRERIX.Tools.WebControls.MForm.Controls.Items;
	using JALRERIX.Tools.WebControls.MForm.Controls.Modifiers;

	/// <summary>
	/// A simple element or attribute; each item shows its value through a value handler.
	/// </summary>
	[ToolboxData("<{0}:Leaf runat=\"server\" ></{0}:Leaf>")]
	public class Leaf : Offspring
	{
		private readonly Collection<LeafModifier> modifiers;

		public Leaf()
		{
			modifiers = new ModifiersCollection<LeafModifier, Leaf, LeafItem>(this);
		}

		[DefaultValue(XmlTypeCode.String)]
		public XmlTypeCode DataType
		{
			get { return ViewState.GetValue("DataType", XmlTypeCode.String); }
			set { ViewState["DataType"] = value; }
		}

		/// <summary>
		/// Gets or sets the template of the value handler; without one each item gets a text box.
		/// </summary>
		[Browsable(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TemplateContainer(typeof(LeafItem))]
		public ITemplate ValueHandlerTemplate { get; set; }

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public Collection<LeafModifier> Modifiers
		{
			get { return modifiers; }
		}

		protected override OffspringItem CreateItem(int index)
		{
			return new LeafItem(this, index);
		}
	}
}
