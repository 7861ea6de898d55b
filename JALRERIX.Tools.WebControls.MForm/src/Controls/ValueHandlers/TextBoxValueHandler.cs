/*
 * Wraps a TextBox, exposes it as an inner markup property, adds the Text css class after
 * MForm-Value, and brings in its embedded client script.
 */
namespace JALRERIX.Tools.WebControls.MForm.Controls.ValueHandlers {
    using AjaxControlToolkit;

    
    [ClientScriptResourceAttribute("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.ValueHandlers.TextBoxValueHandler.js")]
    public class TextBoxValueHandler : StandardWebControlValueHandler<System.Web.UI.WebControls.TextBox> {

#pragma warning restore 1591

        [System.Web.UI.PersistenceModeAttribute(System.Web.UI.PersistenceMode.InnerProperty)]
        public System.Web.UI.WebControls.TextBox TextBox {
            get {
                return this.Control;
            }
            // Setting it replaces the wrapped text box, so markup can supply a configured one.
            set {
                this.Control = value;
            }
        }

        protected override JALRERIX.Tools.WebControls.MForm.Controls.Helper.CssClasses PrepareCssClass() {
            // The rendered class becomes "MForm-Value Text".
            JALRERIX.Tools.WebControls.MForm.Controls.Helper.CssClasses value = base.PrepareCssClass();
            value.Add("Text");
            return value;
        }
    }
}
