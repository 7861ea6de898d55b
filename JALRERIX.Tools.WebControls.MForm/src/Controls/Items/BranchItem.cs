namespace JALRERIX.Tools.WebControls.MForm.Controls.Items
{
	/// <summary>
	/// An entry of a Branch, or the entry of the Root.
	/// </summary>
	public class BranchItem : OffspringsOwnerItem
	{
		public BranchItem(OffspringsOwner basis, int index)
			: base(basis, index)
		{
		}
	}
}
