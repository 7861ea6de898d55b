/*
 * Declares an addition with no members of its own, kept out of the designer, whose only effect is
 * attaching its client script resource.
 */
using System.ComponentModel;
using AjaxControlToolkit;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions {
	[DesignTimeVisible(false)]
	[ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Additions.DescriptionInfo.js")]
	public class DescriptionInfo : Addition {
	}

}
