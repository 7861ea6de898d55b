namespace JALRERIX.Tools.WebControls.MForm.Controls.Validators
{
	/// <summary>
	/// One failed constraint, as the RootValidator reports it.
	/// </summary>
	public class ErrorCause
	{
		public ErrorCause(string errorText)
		{
			ErrorText = errorText;
		}

		public string ErrorText { get; private set; }
	}
}
