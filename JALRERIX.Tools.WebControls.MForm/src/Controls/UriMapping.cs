using System.Web.UI;

namespace JALRERIX.Tools.WebControls.MForm.Controls
{
	/// <summary>
	/// One prefix-to-namespace pair declared in markup. Both values are persisted as tag attributes
	/// and neither is checked, so either may be null.
	/// </summary>
	public class UriMapping
	{
		private string prefix;
		private string _namespace;

		public UriMapping()
		{
		}

		public UriMapping(string prefix, string @namespace)
		{
			Prefix = prefix;
			Namespace = @namespace;
		}

		/// <summary>
		/// Gets or sets the XML namespace that is aliased by the <see cref="Prefix"/> within the control.
		/// </summary>
		/// <value>The XML namespace.</value>
		[PersistenceMode(PersistenceMode.Attribute)]
		public string Namespace
		{
			get { return _namespace; }
			set { _namespace = value; }
		}

		/// <summary>
		/// Gets or sets the XML namespace prefix that aliases the <see cref="Namespace"/> within the control.
		/// </summary>
		/// <value>The XML namespace prefix.</value>
		[PersistenceMode(PersistenceMode.Attribute)]
		public string Prefix
		{
			get { return prefix; }
			set { prefix = value; }
		}
	}
}
