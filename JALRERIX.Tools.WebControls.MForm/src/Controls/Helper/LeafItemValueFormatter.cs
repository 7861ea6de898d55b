/*
 * Converts a leaf item's value between the text a user types in the current culture and invariant
 * text stored in XML. The conversion is chosen by the item's XmlTypeCode. The static GetXmlValue
 * reads DataTypeValue and returns XML text, and SetXmlValue parses XML text and stores the user
 * form back into DataTypeValue. FormatValue sends numeric types to decimal conversions and
 * date/time types to date conversions, and returns any other type unchanged. User date patterns
 * come from the root's CulturalContext.Formattings keyed by data type, and XML patterns come from
 * GetXmlFormatting.
 */
using System;
using System.Globalization;
using System.Xml.Schema;
using JALRERIX.Tools.WebControls.MForm.Controls.Items;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Helper
{
  internal class LeafItemValueFormatter
  {
    public LeafItemValueFormatter(LeafItem item)
    {
      Item = item;
    }

    public static string GetXmlValue(LeafItem item)
    {
      var valueFormatter = new LeafItemValueFormatter(item);
      return valueFormatter.GetXmlValue(item.DataTypeValue);
    }

    public static void SetXmlValue(LeafItem item, string xmlValue)
    {
      var valueFormatter = new LeafItemValueFormatter(item);
      item.DataTypeValue = valueFormatter.GetUserValue(xmlValue);
    }

    public LeafItem Item { get; private set; }

    public string GetXmlValue(string userValue)
    {
      return FormatValue(userValue, ConvertUserDecimalToXml, ConvertUserDateTimeToXml);
    }

    public string GetUserValue(string xmlValue)
    {
      return FormatValue(xmlValue, ConvertXmlDecimalToUser, ConvertXmlDateTimeToUser);
    }

    private string ConvertXmlDecimalToUser(string xmlValue)
    {
      // For example, "1234.5" read invariantly becomes "1234,5" under a German current culture,
      // with no group separators added.
      return decimal.Parse(xmlValue, CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture);
    }

    private string ConvertXmlDateTimeToUser(string xmlValue)
    {
      return ConvertXmlDateTime(xmlValue).ToString(Item.Basis.Root.CulturalContext.Formattings[Item.DataType].Format, CultureInfo.CurrentCulture);
    }

    private DateTime ConvertXmlDateTime(string xmlValue)
    {
      try
      {
        // Fixed XML pattern first; text it does not match, such as fractional seconds or a zone
        // suffix, falls back to general invariant parsing. If that also fails, the FormatException
        // propagates.
        return DateTime.ParseExact(xmlValue, GetXmlFormatting(Item.DataType), CultureInfo.InvariantCulture);
      }
      catch (FormatException)
      {
        return DateTime.Parse(xmlValue, CultureInfo.InvariantCulture);
      }
    }

    private string ConvertUserDecimalToXml(string userValue)
    {
      try
      {
        // If the input is not valid in the current culture, it is retried as invariant. This lets
        // "1.5" entered as XML-style text still convert. Group separators are not taken, so a
        // dot or comma is never read as one.
        return decimal.Parse(userValue, NumberStyles.Number & ~NumberStyles.AllowThousands, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
      }
      catch (FormatException)
      {
        // If the invariant retry also fails, the FormatException reaches the caller.
        return decimal.Parse(userValue, NumberStyles.Number & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
      }
    }

    private string ConvertUserDateTimeToXml(string userValue)
    {
      // The user text must match the configured pattern exactly, and unlike the XML direction
      // there is no fallback parse.
      return DateTime.ParseExact(userValue, Item.Basis.Root.CulturalContext.Formattings[Item.DataType].Format, CultureInfo.CurrentCulture)
        .ToString(GetXmlFormatting(Item.DataType), CultureInfo.InvariantCulture);
    }

    private string FormatValue(string inputValue, Func<string, string> decimalFunc, Func<string, string> dateTimeFunc)
    {
      switch (Item.DataType)
      {
        case XmlTypeCode.Decimal:
        case XmlTypeCode.Float:
        case XmlTypeCode.Double:
        case XmlTypeCode.Integer:
        case XmlTypeCode.NonPositiveInteger:
        case XmlTypeCode.NegativeInteger:
        case XmlTypeCode.Long:
        case XmlTypeCode.Int:
        case XmlTypeCode.Short:
        case XmlTypeCode.NonNegativeInteger:
        case XmlTypeCode.UnsignedLong:
        case XmlTypeCode.UnsignedInt:
        case XmlTypeCode.UnsignedShort:
        case XmlTypeCode.PositiveInteger:
          // All integer kinds also go through decimal parsing, so a fractional input is not
          // rejected here.
          return decimalFunc(inputValue);

        case XmlTypeCode.DateTime:
        case XmlTypeCode.Time:
        case XmlTypeCode.Date:
        case XmlTypeCode.GYearMonth:
        case XmlTypeCode.GYear:
        case XmlTypeCode.GMonthDay:
        case XmlTypeCode.GDay:
        case XmlTypeCode.GMonth:
          return dateTimeFunc(inputValue);

        default:
          // Strings, booleans and other types pass through untouched in both directions.
          return inputValue;
      }
    }

    private string GetXmlFormatting(XmlTypeCode type)
    {
      switch (type)
      {
        case XmlTypeCode.DateTime:
          return "yyyy-MM-ddTHH:mm:ss";

        case XmlTypeCode.Date:
          return "yyyy-MM-dd";

        case XmlTypeCode.Time:
          return "HH:mm:ss";

        case XmlTypeCode.GYearMonth:
          return "yyyy-MM";

        case XmlTypeCode.GMonthDay:
          // Leading dashes are literal, matching the XML forms of month-day, month and day values.
          return "--MM-dd";

        case XmlTypeCode.GYear:
          return "yyyy";

        case XmlTypeCode.GMonth:
          return "--MM";

        case XmlTypeCode.GDay:
          return "---dd";
      }

      // Null for non-date types; FormatValue only calls this for the eight date types, which all
      // have a pattern.
      return null;
    }
  }
}
