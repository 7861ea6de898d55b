/*
 * Replaces each newline with an HTML break tag, so "a\r\nb" becomes "a\r<br />b".
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace JALRERIX.Tools.WebControls.MForm.Controls.ValueFormatters {
	public class BreakLineFormatter : StringFormatter {
		
		public override string Format(string value) {
			return value.Replace("\n", "<br />");
		}

	}

}
