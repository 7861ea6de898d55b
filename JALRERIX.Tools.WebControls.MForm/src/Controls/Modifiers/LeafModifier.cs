using JALRERIX.Tools.WebControls.MForm.Controls.Items;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Modifiers
{
    /// <summary>
    /// Модификатор элемента
    /// </summary>
    public abstract class LeafModifier : Modifier<Leaf, LeafItem>
    {
    }
}
