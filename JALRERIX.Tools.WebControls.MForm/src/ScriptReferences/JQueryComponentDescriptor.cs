/*
 * Adds a selector as a final argument to the script produced by the base component descriptor.
 */
using System.Text;
using System.Web.UI;

namespace JALRERIX.Tools.WebControls.MForm.ScriptReferences {
	public class JQueryComponentDescriptor : ScriptComponentDescriptor {
		
		private string selector;

		public JQueryComponentDescriptor(string type, string selector)
			: base(type) {
			this.selector = selector;
		}
		
		protected override string GetScript() {
			StringBuilder builder = new StringBuilder(base.GetScript());
			// Cuts the base script's last two characters, so "f(x);" becomes "f(x, sel);". The
			// selector is inserted verbatim and must already be a valid script expression.
			builder.Remove(builder.Length - 2, 2);
			builder.Append(", ");
			builder.Append(this.selector);
			builder.Append(");");
			return builder.ToString();
		}
		
	}

}
