/*
 * Holds the per-type date and time formats for a form; each instance starts with the default set,
 * and the collection cannot be swapped from outside.
 */
namespace JALRERIX.Tools.WebControls.MForm.Controls
{
  using System.Collections.ObjectModel;
  using System.Xml.Schema;
  using System.Web.UI;
  using System.Web.UI.WebControls;

  public class CulturalContext
  {
    public CulturalContext()
    {
      this.Formattings = new DateTimeFormattingCollection();
    }

    [PersistenceMode(PersistenceMode.InnerProperty)]
    public KeyedCollection<XmlTypeCode, DateTimeFormatting> Formattings { get; private set; }
  }
}
