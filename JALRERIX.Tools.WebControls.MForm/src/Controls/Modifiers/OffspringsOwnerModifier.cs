/*
 * Binds the modifier base to OffspringsOwner controls and their OffspringsOwnerItem items.
 */
namespace JALRERIX.Tools.WebControls.MForm.Controls.Modifiers
{
	public abstract class OffspringsOwnerModifier : Modifier<OffspringsOwner, JALRERIX.Tools.WebControls.MForm.Controls.Items.OffspringsOwnerItem> { }
}
