/*
 * Keeps one date or time format per schema type code, starting from defaults; adding a format for
 * a type that is already present replaces it instead of throwing.
 */
namespace JALRERIX.Tools.WebControls.MForm.Controls
{
  using System.Collections.ObjectModel;
  using System.Linq;
  using System.Xml.Schema;

  public class DateTimeFormattingCollection : KeyedCollection<XmlTypeCode, DateTimeFormatting>
  {
    public DateTimeFormattingCollection()
    {
      this.CreateDefaultCollection();
    }

    
    protected override void InsertItem(int index, DateTimeFormatting item)
    {
      // A linear search by key finds an existing entry, which is then replaced in place, so adding
      // a Date format of "D" overwrites the default "d" and keeps its position.
      var contain = this.Items.Where(i => this.GetKeyForItem(i) == this.GetKeyForItem(item)).FirstOrDefault();
      if (contain != null)
      {
        // already added -> replace
        this.SetItem(this.IndexOf(contain), item);
      }
      else
      {
        base.InsertItem(index, item);
      }
    }

    protected override XmlTypeCode GetKeyForItem(DateTimeFormatting item)
    {
      return item.DataType;
    }

    private void AddFormatting(XmlTypeCode typeCode, string format)
    {
      this.Add(new DateTimeFormatting() { DataType = typeCode, Format = format });
    }

    private void CreateDefaultCollection()
    {
      // Standard .NET format strings are used where one exists, and custom patterns such as "yyyy"
      // cover the year, month and day types.
      this.AddFormatting(XmlTypeCode.DateTime, "g");
      this.AddFormatting(XmlTypeCode.Date, "d");
      this.AddFormatting(XmlTypeCode.Time, "t");
      this.AddFormatting(XmlTypeCode.GYearMonth, "Y");
      this.AddFormatting(XmlTypeCode.GMonthDay, "m");
      this.AddFormatting(XmlTypeCode.GYear, "yyyy");
      this.AddFormatting(XmlTypeCode.GMonth, "MM");
      this.AddFormatting(XmlTypeCode.GDay, "dd");
    }
  }
}
