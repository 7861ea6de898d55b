/*
 * Declares an action with no server-side members of its own; the attribute on the class binds it
 * to an embedded client script resource.
 */
namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions.Actions
{
	using AjaxControlToolkit;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using JALRERIX.Tools.WebControls.MForm.Controls.ValueHandlers;

	[ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Additions.Actions.SetRequired.js")]
	public class SetRequired : Action
	{
	}
}
