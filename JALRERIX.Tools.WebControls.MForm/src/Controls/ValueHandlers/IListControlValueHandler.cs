/*
 * Interfaces for value handlers that expose a list control and control where and how an empty
 * option is shown. The multiple variant adds a separator string.
 */
using System.Web.UI.WebControls;
using System.Web.UI;
using JALRERIX.Tools.WebControls.MForm.Resources;

namespace JALRERIX.Tools.WebControls.MForm.Controls.ValueHandlers
{
    public interface IListControlValueHandler
    {
        ListControl ListControl
        {
            get;
        }

        bool EmptyOptionFirst
        {
            get;
            set;
        }

        string EmptyOptionText
        {
            get;
            set;
        }
    }

    public interface IMultipleListControlValueHandler : IListControlValueHandler
    {
        /// <summary>
        /// The separator string is set and read here, and implementers decide how it is used.
        /// </summary>
        string ValueSeparator
        {
            get;
            set;
        }
    }
}
