namespace JALRERIX.Tools.WebControls.MForm.Controls.Items
{
	using System;
	using System.Web.UI;
	using System.Xml.Schema;
	using JALRERIX.Tools.WebControls.MForm.Controls.Helper;
	using JALRERIX.Tools.WebControls.MForm.Controls.Titles;
	using JALRERIX.Tools.WebControls.MForm.Controls.ValueHandlers;

	/// <summary>
	/// An entry of a Leaf: its title and the value handler that shows the node's value.
	/// </summary>
	public class LeafItem : OffspringItem
	{
		public LeafItem(Leaf basis, int index)
			: base(basis, index)
		{
			Controls.Add(new TitleControl(basis.DisplayName));
			if (basis.ValueHandlerTemplate != null)
			{
				basis.ValueHandlerTemplate.InstantiateIn(this);
			}
			else
			{
				Controls.Add(new TextBoxValueHandler());
			}
			ValueHandler = FindValueHandler(this);
		}

		public XmlTypeCode DataType
		{
			get { return ((Leaf)Basis).DataType; }
		}

		public ValueHandler ValueHandler { get; private set; }

		/// <summary>
		/// Gets or sets the value as the user sees it, in the current culture.
		/// </summary>
		public string DataTypeValue
		{
			get { return ValueHandler.Value; }
			set { ValueHandler.Value = value; }
		}

		/// <summary>
		/// Shows the text of the data node in the user's culture.
		/// </summary>
		protected override void OnDataBinding(EventArgs e)
		{
			base.OnDataBinding(e);
			if (DataNode != null)
			{
				LeafItemValueFormatter.SetXmlValue(this, DataNode.CreateNavigator().Value);
			}
		}

		private static ValueHandler FindValueHandler(Control container)
		{
			foreach (Control control in container.Controls)
			{
				var handler = control as ValueHandler ?? FindValueHandler(control);
				if (handler != null) return handler;
			}
			return null;
		}
	}
}
