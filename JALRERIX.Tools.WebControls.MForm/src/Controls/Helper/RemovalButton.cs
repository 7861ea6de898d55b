namespace JALRERIX.Tools.WebControls.MForm.Controls.Helper
{
	using System.Web.UI.WebControls;
	using JALRERIX.Tools.WebControls.MForm.Controls.Items;
	using JALRERIX.Tools.WebControls.MForm.Generator;
	using JALRERIX.Tools.WebControls.MForm.Resources;

	/// <summary>
	/// Title button that takes a repeated entry away in the browser; the server leaves the entry
	/// out on postback. It is visible only in Edit mode when the entry's basis repeats.
	/// </summary>
	public class RemovalButton : Button
	{
		public RemovalButton(OffspringItem owner)
		{
			Owner = owner;
			CssClass = "Remove";
			Text = LanguageResource.ResourceManager.GetString(ButtonActionType.Remove.ToString());
			OnClientClick = "MBasis.remove(this); return false;";
		}

		public OffspringItem Owner { get; private set; }

		public override bool Visible
		{
			get { return Owner.Mode == FormBuilderMode.Edit && Owner.Basis.HasVariableOccurs && base.Visible; }
			set { base.Visible = value; }
		}
	}
}
