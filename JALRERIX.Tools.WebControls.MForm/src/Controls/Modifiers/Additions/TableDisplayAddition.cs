/*
 * Abstract addition with no members of its own; it only attaches the table display client script
 * resource.
 */
using System.Web;
using JALRERIX.Tools.WebControls.MForm.Controls.Additions;
using AjaxControlToolkit;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Modifiers.Additions {
	[ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Modifiers.Additions.TableDisplayAddition.js")]
	internal abstract class TableDisplayAddition : Addition {
		


	}

}
