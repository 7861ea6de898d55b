/*
 * Turns arrays of key/value pairs into dictionaries for JavaScriptSerializer and writes enum
 * values by name; reading them back is not supported.
 */
namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions
{
  using System;
  using System.Collections.Generic;
  using System.Web.Script.Serialization;

  internal class CompareConstraintJavaScriptConverter : JavaScriptConverter
  {
    public override IEnumerable<Type> SupportedTypes { get { yield return typeof(KeyValuePair<string,object>[]); } }

    public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
    {
      throw new NotSupportedException();
    }

    public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
    {
      var pairs = obj as IEnumerable<KeyValuePair<string,object>>;
      if (pairs != null)
      {
        var result = new Dictionary<string, object>();
        foreach (var kvp in pairs)
        {
          // An enum value is written as its name, so DayOfWeek.Monday becomes "Monday"; every
          // other value passes through as it is.
          var value = kvp.Value is Enum ? kvp.Value.ToString() : kvp.Value;
          // A later pair with a repeated key overwrites the earlier one.
          result[kvp.Key] = value;
        }
        return result;
      }
      return null;
    }
  }
}
