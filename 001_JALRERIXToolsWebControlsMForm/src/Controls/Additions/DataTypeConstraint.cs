namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions
{
  using System.ComponentModel;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using AjaxControlToolkit;
  using JALRERIX.Tools.WebControls.MForm.Controls.Items;

  [DesignTimeVisible(false)]
  [ParseChildren(true)]
  [ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Additions.DataTypeConstraint.js")]
  public class DataTypeConstraint : Constraint
  {
    /// <summary>
    /// Always valid on the server; checking the data type is left to the client script.
    /// </summary>
    public override bool IsValid(OffspringItem item)
    {
      return true;
    }
  }
}
