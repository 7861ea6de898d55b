namespace JALRERIX.Tools.WebControls.MForm.Controls
{
	/// <summary>
	/// The kind of node an offspring stands for.
	/// </summary>
	public enum OffspringType
	{
		Element,
		Attribute
	}
}
