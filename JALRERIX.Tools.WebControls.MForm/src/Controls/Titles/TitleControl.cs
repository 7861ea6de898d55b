/*
 * Renders an outer div with the MForm-Title CSS class around an inner MForm-Content div, writing
 * Text before any child controls.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Titles
{
	public class TitleControl : CompositeControl, ITextControl
	{
		private const string TitleCssClass = "MForm-Title";

		public TitleControl()
			: this(null)
		{
		}

		public TitleControl(string titleText)
		{
			Initialize(titleText);
		}

		public virtual string Text { get; set; }

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Div; }
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.Write("<div class=\"MForm-Content\">");
			if (!string.IsNullOrEmpty(Text))
			{
				writer.Write(Text);
			}
			base.RenderContents(writer);
			writer.Write("</div>");
		}

		private void Initialize(string titleText)
		{
			Text = titleText;
			// CssClass is set at construction, so the outer div carries MForm-Title unless a
			// caller changes it afterwards.
			CssClass = TitleCssClass;
		}
	}
}
