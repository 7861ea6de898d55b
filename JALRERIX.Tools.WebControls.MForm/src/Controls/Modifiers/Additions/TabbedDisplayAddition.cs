/*
 * Attaches the tabbed display and extender duplicator client scripts. It also publishes two of its
 * modifier's settings as client attribute properties. The modifier is fixed at construction, and
 * each property reads through to it on every access, so later changes on the modifier show up in
 * what these properties return.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Web;
using System.Web.UI;
using AjaxControlToolkit;
using JALRERIX.Tools.WebControls.MForm.Controls.Additions;
using JALRERIX.Tools.WebControls.MForm.Controls.Helper;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Modifiers.Additions {
	/// <summary>
	/// Model tabbed addition.
	/// </summary>
	[ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.ExtenderDuplicator.js")]
	[ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Modifiers.Additions.TabbedDisplayAddition.js")]
	[DesignTimeVisible(true)]
	internal class TabbedDisplayAddition : Addition {
		private readonly TabbedDisplayModifier modifier;

		public TabbedDisplayAddition(TabbedDisplayModifier modifier) {
			this.modifier = modifier;
		}

		
		/// <summary>
		/// Published under the attribute name TCRef. It has no setter and returns the modifier's
		/// value unchanged, including null.
		/// </summary>
		[AttributeProperty(Name = "TCRef")]
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "It is used by the attribute property")]
		public string TabContainerId {
			get { return this.modifier.TabContainerId; }
		}

		
		/// <summary>
		/// Published under the attribute name clientTabCreated, carrying the modifier's handler
		/// setting as given.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "It is used by the attribute property")]
		[AttributeProperty(Name = "clientTabCreated")]
		public string OnClientTabCreated {
			get { return this.modifier.OnClientTabCreated; }
		}

	}

}
