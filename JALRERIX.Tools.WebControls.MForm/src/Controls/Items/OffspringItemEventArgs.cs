/*
 * Carries an OffspringItem and an Int32 index as event data; the constructor sets both, and
 * handlers can only read them afterwards.
 */
using System;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Items
{
    public class OffspringItemEventArgs : EventArgs
    {
        public OffspringItemEventArgs(OffspringItem item, Int32 index)
        {
            Item = item;
            Index = index;
        }

        #region Properties
        public OffspringItem Item
        {
            get;
            private set;
        }
        public Int32 Index
        {
            get;
            private set;
        }
        #endregion
    }
}
