namespace JALRERIX.Tools.WebControls.MForm.Controls.Helper
{
	/// <summary>
	/// What a form button does; each name is a key of the LanguageResource.
	/// </summary>
	public enum ButtonActionType
	{
		Add,
		Remove
	}
}
