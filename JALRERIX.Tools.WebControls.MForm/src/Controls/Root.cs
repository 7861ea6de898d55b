namespace JALRERIX.Tools.WebControls.MForm.Controls
{
	using System;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Linq;
	using System.Web.UI;
	using System.Xml;
	using AjaxControlToolkit;
	using JALRERIX.Tools.WebControls.MForm.Controls.Helper;
	using JALRERIX.Tools.WebControls.MForm.Controls.Items;
	using JALRERIX.Tools.WebControls.MForm.Generator;
	using JALRERIX.Tools.WebControls.MForm.Navigation;
	using JALRERIX.Tools.WebControls.MForm.Navigation.XPath;
	using JALRERIX.Tools.WebControls.MForm.ScriptReferences;

	/// <summary>
	/// The form itself: binds to XML data (DataSourceID or DataSource) and holds the namespace
	/// mappings, the cultural context and the mode of all its bases.
	/// </summary>
	[ToolboxData("<{0}:Root runat=\"server\" ></{0}:Root>")]
	[ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Root.js")]
	public class Root : OffspringsOwner
	{
		private readonly Collection<UriMapping> uriMappings = new Collection<UriMapping>();
		private readonly CulturalContext culturalContext = new CulturalContext();
		private XmlNamespaceManager namespaceManager;

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public Collection<UriMapping> UriMappings
		{
			get { return uriMappings; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public CulturalContext CulturalContext
		{
			get { return culturalContext; }
		}

		[DefaultValue(FormBuilderMode.Edit)]
		public new FormBuilderMode Mode
		{
			get { return ViewState.GetValue("Mode", FormBuilderMode.Edit); }
			set { ViewState["Mode"] = value; }
		}

		internal XmlNamespaceManager NamespaceManager
		{
			get
			{
				if (namespaceManager == null)
				{
					namespaceManager = new XmlNamespaceManager(new NameTable());
					foreach (UriMapping mapping in UriMappings)
					{
						namespaceManager.AddNamespace(mapping.Prefix, mapping.Namespace);
					}
				}
				return namespaceManager;
			}
		}

		/// <summary>
		/// Gets the first item the path selects, null when none. Steps are separated by "/" and
		/// start above the Root's items (a leading "/" changes nothing), so "/person/address" is
		/// the first address entry of the Root's item named person; "//" is descendant-or-self.
		/// </summary>
		public OffspringItem SelectSingle(string path)
		{
			INavigator<OffspringItem> navigator = new RootNavigator(this);
			foreach (string step in (path.StartsWith("/") ? path.Substring(1) : path).Split('/'))
			{
				navigator = LocationStepNavigator<OffspringItem, LocationStep>.Create(navigator, LocationStep.Create(step));
			}
			return navigator.Select().FirstOrDefault(item => item != null);
		}

		protected override OffspringItem CreateItem(int index)
		{
			return new BranchItem(this, index);
		}

		/// <summary>
		/// The first request binds the data of DataSourceID; a postback recreates the entries.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if (Page != null && !Page.IsPostBack)
			{
				RequiresDataBinding = true;
			}
			base.OnLoad(e);
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			ScriptIncluder.IncludeResources(this);
		}
	}
}
