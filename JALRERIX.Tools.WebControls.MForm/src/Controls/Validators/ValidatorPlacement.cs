namespace JALRERIX.Tools.WebControls.MForm.Controls.Validators
{
    /// <summary>
    /// Position of the validator in relation to its content
    /// </summary>
    public enum ValidatorPlacement
    {
        /// <summary>
        /// Validator comes before the content.
        /// </summary>
        /// <remarks>
        /// Examples: Label, Tabs, Collapse
        /// </remarks>
        BeforeContent,

        /// <summary>
        /// Validator comes after the content.
        /// </summary>
        /// <remarks>
        /// Examples: CheckBoxList
        /// </remarks>
        AfterContent
    }
}
