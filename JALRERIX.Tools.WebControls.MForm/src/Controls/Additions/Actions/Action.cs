using System;

using AjaxControlToolkit;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions.Actions
{
    /// <summary>
    /// Базовый класс для описания действий на клиенте
    /// </summary>
    [ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Additions.Actions.Action.js")]
    public abstract class Action
    {
        public virtual string JsType
        {
            // Gives the client type name, for example "JALRERIX.ShowAction" for a class named
            // ShowAction; subclasses override this when their script type is named differently.
            get { return "JALRERIX." + GetType().Name; }
        }
    }
}
