/*
 * Abstract base for formatters that map one string value to another.
 */
namespace JALRERIX.Tools.WebControls.MForm.Controls.ValueFormatters
{
  public abstract class StringFormatter
  {
    public abstract string Format(string value);
  }
}
