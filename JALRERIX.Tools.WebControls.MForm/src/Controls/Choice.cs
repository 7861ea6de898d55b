/*
 * Renders a schema choice as an owner of offspring items, with one ChoiceItem per occurrence. Its
 * XPath is the union of the XPath names of all options, taken from a temporary item at index 0.
 * When at most one occurrence is allowed, the current node of the data source is passed on,
 * provided some option matches it.
 */
namespace JALRERIX.Tools.WebControls.MForm.Controls
{
	using System.Xml.Schema;
	using System.Linq;
	using System.Collections.Generic;
	using System.Xml.XPath;
	using JALRERIX.Tools.WebControls.MForm.Controls.Helper;
	using JALRERIX.Tools.WebControls.MForm.Controls.Items;
	using System.ComponentModel;
	using System.Web.UI;

	/// <summary>
	/// A visualization for a <see cref="System.Xml.Schema.XmlSchemaChoice"/>.
	/// The choice selects which option is used. Options are Elements or Sequences.
	/// </summary>
	[ToolboxData("<{0}:Choice runat=\"server\" ></{0}:Choice>")]
	public class Choice : OffspringsOwner
	{
		/// <summary>
		/// Gets whether the Choice is optional.
		/// </summary>
		/// <value>
		///   <c>true</c> if is optional; otherwise, <c>false</c>.
		/// </value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsOptional
		{
			get
			{
				// Optional means exactly zero or one occurrence; minOccurs 0 with maxOccurs 2 does
				// not count as optional here.
				return this.MinOccurs == 0 && this.MaxOccurs == 1;
			}
		}

		internal override string XPathString
		{
			get
			{
				// The temporary item only serves to list the options, so options named a and b
				// give "a | b".
				var item = new ChoiceItem(this, 0);
				return string.Join(" | ", item.Offsprings.Select(offspring => offspring.XPathName).ToArray());
			}
		}

		internal bool PassMultipleNodesToChildren
		{
			get { return this.MaxOccurs == 1; }
		}

		protected override int DefaultMinRenderedOccurs
		{
			get
			{
				// A single-occurrence choice renders one item by default, and a repeating choice
				// keeps the base default.
				return this.MaxOccurs == 1 ? 1 : base.DefaultMinRenderedOccurs;
			}
		}

		protected override IEnumerable<IXPathNavigable> Navigables
		{
			get
			{
				if (this.PassMultipleNodesToChildren)
				{
					return this.MultipleChildrenNavigables;
				}

				return base.Navigables;
			}
		}

		private IEnumerable<IXPathNavigable> MultipleChildrenNavigables
		{
			get
			{

				var dataSource = this.GetDataSource();
				if (dataSource == null)
				{
					return null;
				}

				var navigable = dataSource as IXPathNavigable ?? ObjectToXmlConverter.ToXPathDocument(dataSource);
				var navigator = navigable.CreateNavigator();
				// The node is passed on only when at least one option matches under the namespace
				// manager; otherwise the result is null, the same as with no data source.
				if (navigator.Select(this.XPathString, this.Manager).Count > 0)
				{
					return navigator.Select("self::*", this.Manager).Cast<IXPathNavigable>();
				}

				return null;
			}
		}

		protected override OffspringItem CreateItem(int index)
		{
			return new ChoiceItem(this, index);
		}
	}
}
