/*
 * A designer that adds nothing to CompositeControlDesigner's behavior.
 */
using System.Web.UI.Design.WebControls;

namespace JALRERIX.Tools.WebControls.MForm.Design {

  public class ValueHandlerDesigner : CompositeControlDesigner {

    #region Constructors
    public ValueHandlerDesigner() {
    }
    #endregion

  }
}
