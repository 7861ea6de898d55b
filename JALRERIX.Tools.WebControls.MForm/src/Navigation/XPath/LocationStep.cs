namespace JALRERIX.Tools.WebControls.MForm.Navigation.XPath
{
	/// <summary>
	/// One step of a path, the text between two "/".
	/// </summary>
	public abstract class LocationStep
	{
		/// <summary>
		/// A text with "|" gives a compound step of its alternatives, any other a single step.
		/// </summary>
		public static LocationStep Create(string locationStepText)
		{
			if (locationStepText.IndexOf('|') >= 0)
				return CompoundLocationStep.Create(locationStepText);

			return SingleLocationStep.Create(locationStepText);
		}
	}
}
