namespace JALRERIX.Tools.WebControls.MForm.Controls.Helper
{
    using System;

    /// <summary>
    /// The content property attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ContentPropertyAttribute : Attribute
    {
    }
}
