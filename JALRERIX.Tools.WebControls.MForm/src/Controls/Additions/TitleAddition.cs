#region using
using AjaxControlToolkit;
#endregion

namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions
{
    /// <summary>
    /// Serialized with cls "JALRERIX.TitleAddition" and adds no properties of its own.
    /// </summary>
    [ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Additions.TitleAddition.js")]
    public class TitleAddition : Addition
    {
    }
    
}
