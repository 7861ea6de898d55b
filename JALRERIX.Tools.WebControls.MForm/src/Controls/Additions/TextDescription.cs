/*
 * Description chunk holding plain text that reports a fixed client class name.
 */
using System.Web.UI;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions
{
	/// <summary>
	/// ParseChildren naming Value as default property lets inner markup text fill Value.
	/// </summary>
	[ParseChildren(true, "Value")]
	public class TextDescription : DescriptionChunk
	{
		private string value;

		public TextDescription()
		{
		}

		public TextDescription(string value)
		{
			Value = value;
		}

		[PersistenceMode(PersistenceMode.InnerDefaultProperty)]
		public string Value
		{
			get { return value; }
			set { this.value = value; }
		}

		public override string ClassName
		{
			get { return "JALRERIX.TextDescription"; }
		}
	}
}
