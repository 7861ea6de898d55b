namespace JALRERIX.Tools.WebControls.MForm.Controls.ValueHandlers
{
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using JALRERIX.Tools.WebControls.MForm.Design;

	/// <summary>
	/// Shows and takes the value of a leaf entry.
	/// </summary>
	[Designer(typeof(ValueHandlerDesigner))]
	public abstract class ValueHandler : CompositeControl
	{
		public abstract string Value { get; set; }
	}
}
