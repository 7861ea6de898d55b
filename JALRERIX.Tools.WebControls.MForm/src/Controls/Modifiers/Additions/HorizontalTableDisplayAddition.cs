namespace JALRERIX.Tools.WebControls.MForm.Controls.Modifiers.Additions {
    using AjaxControlToolkit;

    
    /// <summary>
    /// Differs from TableDisplayAddition only by the embedded client script its attribute names.
    /// </summary>
    [ClientScriptResourceAttribute("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Modifiers.Additions.HorizontalTableDisplayAddi" +
        "tion.js")]
    internal class HorizontalTableDisplayAddition : TableDisplayAddition {
    }
}
