using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using JALRERIX.Tools.WebControls.MForm.Controls.Items;
using JALRERIX.Tools.WebControls.MForm.ScriptReferences;
using AjaxControlToolkit;
using System.Collections.Generic;


namespace JALRERIX.Tools.WebControls.MForm.Controls
{
    /// <summary>
    ///     Validates the user input for all the supported items within the specified MForm control.
    /// </summary>
    [ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Validators.RootValidator.js")]
    public class RootValidator : BaseValidator, IScriptControl
    {
        /// <summary>
        /// Read by EvaluateIsValid to build the error message; each validation clears it first.
        /// </summary>
        System.Collections.ObjectModel.Collection<JALRERIX.Tools.WebControls.MForm.Controls.Validators.ErrorCause> errorCauses = new System.Collections.ObjectModel.Collection<JALRERIX.Tools.WebControls.MForm.Controls.Validators.ErrorCause>();
        /// <summary>
        /// Gets the error causes.
        /// </summary>
        /// <value>The error causes.</value>
        public System.Collections.ObjectModel.Collection<JALRERIX.Tools.WebControls.MForm.Controls.Validators.ErrorCause> ErrorCauses
        {
            get
            {
                return errorCauses;
            }
        }
        /// <summary>
        ///     Gets the root owning the items which will be validated.
        /// </summary>
        public Root Root
        {
            get
            {
                // Returns null when ControlToValidate does not name a Root in the same naming
                // container, and also after Render has cleared ControlToValidate.
                return NamingContainer.FindControl(ControlToValidate) as Root;
            }
        }

        #region IScriptControl Members
        /// <summary>
        /// Returns script descriptors for all client scripting to generate using ScriptManager.
        /// </summary>
        /// <returns>List of <see cref="System.Web.UI.ScriptDescriptor"/> objects.</returns>
        public IEnumerable<ScriptDescriptor> GetScriptDescriptors()
        {
            var descriptor = new ScriptControlDescriptor("JALRERIX.RootValidator", this.ClientID);
            // Throws if Root is null, so descriptors must be built while ControlToValidate still
            // names the Root.
            descriptor.AddProperty("rootId", Root.ClientID);
            yield return descriptor;
        }

        /// <summary>
        /// Returns information about each client-side control script reference,
        /// such as embedded resources, that should be referenced on the page.
        /// </summary>
        /// <returns>List of <see cref="System.Web.UI.ScriptReference"/> objects.</returns>
        public IEnumerable<ScriptReference> GetScriptReferences() => null;
        #endregion

        /// <summary>
        /// Replaces the base check, which expects a control with a validation property. Here the
        /// only requirement is that a Root is found.
        /// </summary>
        protected override bool ControlPropertiesValid() => Root != null;

        /// <summary>
        ///     Evaluates if all the specified controls have valid values.
        /// </summary>
        /// <returns>
        ///     True if all controls have valid values else False.
        /// </returns>
        protected override bool EvaluateIsValid()
        {
            ErrorCauses.Clear();
            // Any stops at the first failing item, so later items are not validated and add no
            // error causes.
            if (Root.Items.Any(item => !item.Validate(this)))
            {
                // Joined with no separator: causes "A." and "B." give "A.B.".
                ErrorMessage = string.Concat(ErrorCauses.Select(errorCause => errorCause.ErrorText).ToArray());
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Triggers the <see cref="PreRender"/> to occur on the control.
        /// </summary>
        /// <param name="e">
        ///     An <see cref="System.EventArgs">EventArgs</see> that contains the event data.
        /// </param>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // Handle the ScriptManager
            var current = ScriptManager.GetCurrent(this.Page);
            if (current == null)
            {
                throw new InvalidOperationException("The RootValidator control cannot work without the ASP.NET ScriptManager control used on a page.");
            }
            // ScriptManager expects script controls to register during PreRender and their
            // descriptors during Render. That is why the two steps are split between this method
            // and Render.
            current.RegisterScriptControl(this);

            // Include the MForm resources
            ScriptIncluder.IncludeResources(this);
        }

        /// <summary>
        ///     Renders the control.
        /// </summary>
        /// <param name="writer">
        ///     An <see cref="HtmlTextWriter">HtmlTextWriter</see> that is used to write.
        /// </param>
        protected override void Render(HtmlTextWriter writer)
        {
            // In the designer nothing is rendered and no descriptors are registered.
            if (this.DesignMode)
                return;

            // Register the just-in-time script descriptors
            var current = ScriptManager.GetCurrent(this.Page);
            // OnPreRender has already thrown when no ScriptManager exists, so current is not null
            // here. This must stay before the reset below, because the descriptor reads Root,
            // which resolves through ControlToValidate.
            current.RegisterScriptDescriptors(this);

            // Cleared just before base rendering so the base validator sees no control to
            // validate. From here on Root returns null.
            ControlToValidate = string.Empty;
            base.Render(writer);
        }
    }
}
