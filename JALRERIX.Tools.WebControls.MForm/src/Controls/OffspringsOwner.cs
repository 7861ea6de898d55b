namespace JALRERIX.Tools.WebControls.MForm.Controls
{
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Web.UI;
	using JALRERIX.Tools.WebControls.MForm.Controls.Items;
	using JALRERIX.Tools.WebControls.MForm.Controls.Modifiers;

	/// <summary>
	/// A basis whose items hold further bases, laid out in <see cref="Contents"/>.
	/// </summary>
	public abstract class OffspringsOwner : Offspring
	{
		private readonly Collection<OffspringsOwnerModifier> modifiers;

		protected OffspringsOwner()
		{
			modifiers = new ModifiersCollection<OffspringsOwnerModifier, OffspringsOwner, OffspringsOwnerItem>(this);
		}

		/// <summary>
		/// Gets or sets the bases instantiated into each item.
		/// </summary>
		[Browsable(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TemplateContainer(typeof(OffspringsOwnerItem))]
		public ITemplate Contents { get; set; }

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public Collection<OffspringsOwnerModifier> Modifiers
		{
			get { return modifiers; }
		}
	}
}
