/*
 * Holds event validation node lists keyed by the name each list builds from the tree's separator
 * character, so a list can be found by that name.
 */
using System.Collections.ObjectModel;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Helper.EventValidation
{
    /// <summary>
    /// EventValidationTree
    /// </summary>
    internal class EventValidationTree : KeyedCollection<string, EventValidationNodeList>
    {
        private char idSeparator;

        /// <summary>
        /// EventValidationTree
        /// </summary>
        public EventValidationTree(char idSeparator)
        {
            IdSeparator = idSeparator;
        }

        /// <summary>
        /// IdSeparator
        /// </summary>
        public char IdSeparator
        {
            get { return idSeparator; }
            private set { idSeparator = value; }
        }

        /// <summary>
        /// GetKeyForItem
        /// </summary>
        protected override string GetKeyForItem(EventValidationNodeList list)
        {
            // The separator is set only in the constructor, so every key uses the same one; adding
            // a list whose name matches an existing key throws.
            return list.GetHashName(IdSeparator);
        }
    }
}
