
namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions
{
    /// <summary>
    /// Describes a value for output. ClassName returns a fixed qualified name instead of the .NET
    /// type name.
    /// </summary>
    public class ValueDescription : DescriptionChunk
    {
        private string mCustomDescriptionMethod;
        private string mPath;

        /// <summary>
        /// Used when declared without a path; Path stays null until set.
        /// </summary>
        public ValueDescription()
        {
        }

        public ValueDescription(string path)
        {
            Path = path;
        }

        // The XPath to the current Value
        public string Path
        {
            get { return mPath; }
            set { mPath = value; }
        }

        // The Name of a Method that takes as parameters the Constraint, the XPath to the current Value and the current Node, and returns a string representation of the Value
        // Can be use for example to format a date value correctly.
        public string CustomDescriptionMethod
        {
            get { return mCustomDescriptionMethod; }
            set { mCustomDescriptionMethod = value; }
        }


        public override string ClassName
        {
            get { return "JALRERIX.ValueDescription"; }
        }
    }
}
