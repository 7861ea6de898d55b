using System.Diagnostics.CodeAnalysis;
using System.Web;
using JALRERIX.Tools.WebControls.MForm.Controls.Helper;
using AjaxControlToolkit;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Modifiers.Additions {
	/// <summary>
	/// Model vertical table addition.
	/// </summary>
	[ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Stylesheet.js")]
	[ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Modifiers.Additions.VerticalTableDisplayAddition.js")]
	internal class VerticalTableDisplayAddition : TableDisplayAddition {
		
	}

}
