namespace JALRERIX.Tools.WebControls.MForm.Generator
{
	/// <summary>
	/// Whether a form shows its data as inputs or as text.
	/// </summary>
	public enum FormBuilderMode
	{
		Edit,
		View
	}
}
