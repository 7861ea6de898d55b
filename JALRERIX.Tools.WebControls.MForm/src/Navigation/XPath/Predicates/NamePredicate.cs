namespace JALRERIX.Tools.WebControls.MForm.Navigation.XPath.Predicates
{
	/// <summary>
	/// Keeps the nodes with the name (prefix and local name, "@" in front for an attribute).
	/// </summary>
	public class NamePredicate : Predicate
	{
		public NamePredicate(string name)
		{
			Name = name;
		}

		public string Name { get; set; }
	}
}
