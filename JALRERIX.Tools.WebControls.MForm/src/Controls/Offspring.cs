namespace JALRERIX.Tools.WebControls.MForm.Controls
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Xml;
	using System.Xml.XPath;
	using JALRERIX.Tools.WebControls.MForm.Controls.Helper;
	using JALRERIX.Tools.WebControls.MForm.Controls.Items;
	using JALRERIX.Tools.WebControls.MForm.Generator;

	/// <summary>
	/// One basis of the form: a schema particle (element, attribute or choice) laid out in markup.
	/// It creates one item per data node it selects, at least <see cref="DefaultMinRenderedOccurs"/>,
	/// and recreates the same items on postback from the entry list the browser posts back.
	/// </summary>
	public abstract class Offspring : BaseDataBoundControl, INamingContainer
	{
		private const string ItemsKey = "Items";

		private static readonly object ItemCreatedEvent = new object();

		[DefaultValue("")]
		public string Name
		{
			get { return ViewState.GetValue("Name", string.Empty); }
			set { ViewState["Name"] = value; }
		}

		/// <summary>
		/// Gets or sets the XML namespace of the node; its prefix comes from the Root's UriMappings.
		/// </summary>
		[DefaultValue("")]
		public string Namespace
		{
			get { return ViewState.GetValue("Namespace", string.Empty); }
			set { ViewState["Namespace"] = value; }
		}

		public string DisplayName
		{
			get { return ViewState.GetValue("DisplayName", Name); }
			set { ViewState["DisplayName"] = value; }
		}

		[DefaultValue(OffspringType.Element)]
		public virtual OffspringType OffspringType
		{
			get { return ViewState.GetValue("OffspringType", OffspringType.Element); }
			set { ViewState["OffspringType"] = value; }
		}

		[DefaultValue(typeof(decimal), "1")]
		public decimal MinOccurs
		{
			get { return ViewState.GetValue("MinOccurs", 1m); }
			set { ViewState["MinOccurs"] = value; }
		}

		[DefaultValue(typeof(decimal), "1")]
		public decimal MaxOccurs
		{
			get { return ViewState.GetValue("MaxOccurs", 1m); }
			set { ViewState["MaxOccurs"] = value; }
		}

		public bool HasVariableOccurs
		{
			get { return MinOccurs != MaxOccurs; }
		}

		/// <summary>
		/// Gets the name the data is selected by: the prefix of <see cref="Namespace"/> and the name,
		/// with "@" in front for an attribute.
		/// </summary>
		public string XPathName
		{
			get
			{
				string prefix = string.IsNullOrEmpty(Namespace) ? null : Manager.LookupPrefix(Namespace);
				string name = string.IsNullOrEmpty(prefix) ? Name : prefix + ":" + Name;
				return OffspringType == OffspringType.Attribute ? "@" + name : name;
			}
		}

		public FormBuilderMode Mode
		{
			get { return Root.Mode; }
		}

		public XmlNamespaceManager Manager
		{
			get { return Root.NamespaceManager; }
		}

		public Root Root
		{
			get { return this as Root ?? ParentItem.Basis.Root; }
		}

		/// <summary>
		/// Gets the item this basis sits in; null for the Root.
		/// </summary>
		public OffspringItem ParentItem
		{
			get { return OffspringItem.Containing(this); }
		}

		/// <summary>
		/// Gets or sets the additions instantiated into each item.
		/// </summary>
		[Browsable(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TemplateContainer(typeof(OffspringItem))]
		public ITemplate Additions { get; set; }

		[Browsable(false)]
		public IEnumerable<OffspringItem> Items
		{
			get
			{
				EnsureChildControls();
				return Controls.OfType<OffspringItem>().ToArray();
			}
		}

		public event EventHandler<OffspringItemEventArgs> ItemCreated
		{
			add { Events.AddHandler(ItemCreatedEvent, value); }
			remove { Events.RemoveHandler(ItemCreatedEvent, value); }
		}

		internal virtual string XPathString
		{
			get { return XPathName; }
		}

		protected virtual int DefaultMinRenderedOccurs
		{
			get { return (int)MinOccurs; }
		}

		protected virtual IEnumerable<IXPathNavigable> Navigables
		{
			get
			{
				var dataSource = this.GetDataSource();
				if (dataSource == null)
				{
					return null;
				}

				var navigable = dataSource as IXPathNavigable ?? ObjectToXmlConverter.ToXPathDocument(dataSource);
				return navigable.CreateNavigator().Select(XPathString, Manager)
					.Cast<XPathNavigator>().Select(navigator => navigator.Clone()).ToArray();
			}
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Div; }
		}

		/// <summary>
		/// Gets the client id of the item at the given index.
		/// </summary>
		public string CreateClientID(int index)
		{
			return ClientID + "_" + ItemID(index);
		}

		protected abstract OffspringItem CreateItem(int index);

		protected override void ValidateDataSource(object dataSource)
		{
		}

		/// <summary>
		/// Creates one item per selected node, then pads up to the minimum with items without data.
		/// </summary>
		protected override void PerformSelect()
		{
			Controls.Clear();
			ChildControlsCreated = true;
			var navigables = (Navigables ?? Enumerable.Empty<IXPathNavigable>()).ToList();
			int count = Math.Max(navigables.Count, DefaultMinRenderedOccurs);
			var indexes = new List<int>();
			for (int index = 1; index <= count; index++)
			{
				var item = AddItem(index);
				item.DataNode = index <= navigables.Count ? navigables[index - 1] : null;
				item.DataBind();
				indexes.Add(index);
			}
			AddButton();
			ViewState[ItemsKey] = string.Join(",", indexes);
			RequiresDataBinding = false;
		}

		/// <summary>
		/// Recreates the items of the last response, or those the browser posted back; a basis that
		/// has neither, as in an entry the browser never had, makes its minimum of items.
		/// </summary>
		protected override void CreateChildControls()
		{
			Controls.Clear();
			string posted = Page != null && Page.IsPostBack ? Page.Request.Form[ItemsFieldName] : null;
			string list = posted ?? ViewState[ItemsKey] as string ?? string.Join(",", Enumerable.Range(1, DefaultMinRenderedOccurs));
			foreach (string index in list.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				AddItem(int.Parse(index));
			}
			AddButton();
			ViewState[ItemsKey] = list;
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "MForm-Basis");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, ParentItem == null ? Name : ParentItem.ClientID + "/" + Name);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (Mode == FormBuilderMode.Edit)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
				writer.AddAttribute(HtmlTextWriterAttribute.Name, ItemsFieldName);
				writer.AddAttribute(HtmlTextWriterAttribute.Value, string.Join(",", Items.Select(item => item.Index)));
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
			}
			base.RenderContents(writer);
		}

		/// <summary>
		/// Gets the name of the hidden field that posts back the indexes of the entries shown.
		/// </summary>
		private string ItemsFieldName
		{
			get { return UniqueID + "$" + ItemsKey; }
		}

		internal static string ItemID(int index)
		{
			return "i" + index;
		}

		private OffspringItem AddItem(int index)
		{
			var item = CreateItem(index);
			var handler = (EventHandler<OffspringItemEventArgs>)Events[ItemCreatedEvent];
			if (handler != null)
			{
				handler(this, new OffspringItemEventArgs(item, index));
			}
			Controls.Add(item);
			return item;
		}

		private void AddButton()
		{
			Controls.Add(new AddButton(this));
		}
	}
}
