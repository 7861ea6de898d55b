namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions
{
  using System.ComponentModel;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using AjaxControlToolkit;
  using System.Xml.Schema;
  using JALRERIX.Tools.WebControls.MForm.Controls.Helper;
  using JALRERIX.Tools.WebControls.MForm.Controls.Items;

  [DesignTimeVisible(false)]
  [ParseChildren(true)]
  [ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Additions.DataTypeConstraint.js")]
  public class DataTypeConstraint : Constraint
  {
    /// <summary>
    /// Gets the data type of the leaf, which the client script checks.
    /// </summary>
    [AttributeProperty(Name = "dataType")]
    public XmlTypeCode? DataType
    {
      get { var item = Owner as LeafItem; return item == null ? (XmlTypeCode?)null : item.DataType; }
    }

    /// <summary>
    /// Gets the date formatting of the leaf's data type, with the pattern the client reads dates by.
    /// </summary>
    [AttributeProperty(Name = "formatting")]
    public DateTimeFormatting Formatting
    {
      get
      {
        var item = Owner as LeafItem;
        var formattings = item == null ? null : item.Basis.Root.CulturalContext.Formattings;
        return formattings != null && formattings.Contains(item.DataType) ? formattings[item.DataType] : null;
      }
    }

    /// <summary>
    /// Always valid on the server; checking the data type is left to the client script.
    /// </summary>
    public override bool IsValid(OffspringItem item)
    {
      return true;
    }
  }
}
