using System.Collections.ObjectModel;
using JALRERIX.Tools.WebControls.MForm.Navigation.XPath.NodeTests;
using JALRERIX.Tools.WebControls.MForm.Navigation.XPath.Predicates;

namespace JALRERIX.Tools.WebControls.MForm.Navigation.XPath
{
	/// <summary>
	/// A step of one node test and the predicates its nodes must fulfil.
	/// </summary>
	public class SingleLocationStep : LocationStep
	{
		private readonly Collection<Predicate> predicates = new Collection<Predicate>();

		public SingleLocationStep(NodeTest nodeTest, params Predicate[] predicates)
		{
			NodeTest = nodeTest;
			foreach (Predicate predicate in predicates)
				this.predicates.Add(predicate);
		}

		public NodeTest NodeTest { get; private set; }

		public Collection<Predicate> Predicates
		{
			get { return predicates; }
		}

		/// <summary>
		/// An empty text (between the slashes of "//") is descendant-or-self, "." self, "*" all,
		/// "*:a" all with local name a, "p:*" all in namespace p; any other text is a name.
		/// </summary>
		public static new SingleLocationStep Create(string locationStepText)
		{
			string text = locationStepText.Trim();
			if (text.Length == 0)
				return new SingleLocationStep(new DescendantOrSelfTest());
			if (text == ".")
				return new SingleLocationStep(new SelfTest());
			if (text == "*")
				return new SingleLocationStep(new AllTest());
			if (text.StartsWith("*:"))
				return new SingleLocationStep(new AllWithLocalNameTest(text.Substring(2)));
			if (text.EndsWith(":*"))
				return new SingleLocationStep(new AllInNamespaceTest(text.Substring(0, text.Length - 2)));

			return new SingleLocationStep(new AllTest(), new NamePredicate(text));
		}
	}
}
