namespace JALRERIX.Tools.WebControls.MForm.Navigation.XPath.NodeTests
{
	/// <summary>
	/// Every child with the local name, in any namespace.
	/// </summary>
	public class AllWithLocalNameTest : NodeTest
	{
		public AllWithLocalNameTest(string localName)
		{
			LocalName = localName;
		}

		public string LocalName { get; set; }

		/// <summary>
		/// A local name "a" gives "*:a".
		/// </summary>
		public override string Text
		{
			get { return "*:" + LocalName; }
		}
	}
}
