#region using
using System.Web.UI;
using AjaxControlToolkit;
#endregion

namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions
{
    /// <summary>
    /// Represents the Descriptor addition.
    /// </summary>
    [ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Additions.Descriptor.js")]
    public abstract class Descriptor : Addition
    {

    }
}
