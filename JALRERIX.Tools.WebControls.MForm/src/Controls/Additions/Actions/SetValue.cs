/*
 * Action whose client behaviour comes from the embedded SetValue.js script, carrying one Value
 * string.
 */
using AjaxControlToolkit;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions.Actions
{
	[ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Additions.Actions.SetValue.js")]
	public class SetValue : Action
	{
		public string Value { get; set; }
	}
}
