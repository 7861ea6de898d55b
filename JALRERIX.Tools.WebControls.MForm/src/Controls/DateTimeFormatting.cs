using System;
using System.Globalization;
using System.Web.Script.Serialization;
using System.Xml.Schema;

namespace JALRERIX.Tools.WebControls.MForm.Controls
{
	/// <summary>
	/// Contains information about how date times and other cultural related data are handled in a <see cref="MFormItemBase"/> or <see cref="MForm"/>.
	/// </summary>
	public class DateTimeFormatting
	{
		/// <summary>
		/// Gets or sets the type and semantics of the <see cref="MFormItemBase"/> that contains this structure.
		/// </summary>
		/// <value>The data type.</value>
		public XmlTypeCode DataType { get; set; }

		/// <summary>
		/// Gets or sets the standard datetime specific format (or other cultural dependent format) string.
		/// </summary>
		/// <remarks>Format specifiers that are not very culture-dependent specify a literal time pattern, even for non-invariant culture infos.
		/// The examples reflect the output from an en-us culture info.</remarks>
		/// <value>The format string.</value>
		/// <example>
		/// A "d" standard format specifier would probably result in an output like "4/20/2010".
		/// </example>
		[ScriptIgnore]
		public string Format { get; set; }

		/// <summary>
		/// Gets the pattern (according to <see cref="System.Globalization.DateTimeFormatInfo"/>) that represents the culture dependent <see cref="Format"/> string in a culture-independent way.
		/// </summary>
		/// <remarks>The resulting strings are literal (instead of relying on or being related to cultural settings of a browser).
		/// For example, the <see cref="Format"/> "d" results in the pattern "M/d/yyyy" for an en-us culture info, regardless of the browser's cultural settings, which is important if data really is exchanged.</remarks>
		public string CultureInvariantFormat
		{
			get
			{
				// Patterns come from the server's current culture, not the browser's, so the same
				// Format yields different literal patterns under different server cultures.
				DateTimeFormatInfo info = CultureInfo.CurrentCulture.DateTimeFormat;
				switch (Format)
				{
					// Single-letter standard specifiers expand to the culture's literal pattern.
					// For example, in en-US "g" gives "M/d/yyyy h:mm tt".
					case "d":
						return info.ShortDatePattern;
					case "D":
						return info.LongDatePattern;
					case "f":
						return Combine(info.LongDatePattern, info.ShortTimePattern);
					case "F":
						return Combine(info.LongDatePattern, info.LongTimePattern);
					case "g":
						return Combine(info.ShortDatePattern, info.ShortTimePattern);
					case "G":
						return Combine(info.ShortDatePattern, info.LongTimePattern);
					case "M":
					case "m":
						return info.MonthDayPattern;
					case "O":
					case "o":
						// The round-trip pattern does not depend on culture, so it is written out
						// literally.
						return "yyyy-MM-ddTHH:mm:ss.fffffffK";
					case "R":
					case "r":
						return info.RFC1123Pattern;
					case "s":
						return info.SortableDateTimePattern;
					case "t":
						return info.ShortTimePattern;
					case "T":
						return info.LongTimePattern;
					case "u":
						return info.UniversalSortableDateTimePattern;
					case "U":
						// "U" needs a conversion to universal time that a plain pattern cannot
						// express, so it is refused.
						throw new NotSupportedException("The date and time format does not support automatic universal time conversion.");
					case "y":
					case "Y":
						return info.YearMonthPattern;
					default:
						// Anything else, including null and custom patterns such as "dd.MM.yyyy",
						// is treated as already literal and returned unchanged.
						return Format;
				}
			}
		}

		/// <summary>
		/// Combines the patterns of a date and a time.
		/// Normally, patterns are separated by a space.
		/// However, because it's a literal string that's abstract from a contextual culture, the hardcode says so.
		/// </summary>
		/// <param name="date">The date pattern.</param>
		/// <param name="time">The time pattern.</param>
		/// <returns>A string consisting of both patterns in the same order separated by a space.</returns>
		private static string Combine(string date, string time)
		{
			// For "f" in en-US, "dddd, MMMM d, yyyy" and "h:mm tt" become "dddd, MMMM d, yyyy h:mm
			// tt".
			return date + " " + time;
		}
	}
}
