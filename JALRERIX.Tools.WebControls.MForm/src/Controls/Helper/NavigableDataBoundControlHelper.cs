/*
 * Finds a data-bound control's data: its DataSource object if one is set, otherwise the XML
 * document of the XmlDataSource named by its DataSourceID.
 */
namespace JALRERIX.Tools.WebControls.MForm.Controls.Helper
{
  using System.Web.UI.WebControls;
  using System.Xml.Schema;

  public static class NavigableDataBoundControlHelper
  {
    public static object GetDataSource(this BaseDataBoundControl control)
    {
      var dataSource = control.DataSource;
      // can be dataset, list, etc.
      if (dataSource != null)
        return dataSource;
      
      var xmlDataSource = control.GetDataSourceObject();
      return xmlDataSource != null ? xmlDataSource.GetXmlDocument() : null;
    }

    public static XmlDataSource GetDataSourceObject(this BaseDataBoundControl control)
    {
      // The id is looked up only in the naming container, and a control of another type yields
      // null.
      return control.NamingContainer.FindControl(control.DataSourceID) as XmlDataSource;
    }
  }
}
