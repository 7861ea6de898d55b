/*
 * Parses text such as "name{p1,p2}" into a value name and its parameter list, and splits a comma-
 * or semicolon-separated list of such entries.
 */
using System;
using System.Collections.Generic;

namespace JALRERIX.Tools.Xml.Schema.Term.SpecialAttribute.ValueParameter {
	public class ValueParameters {
		public string valueName;
		public string[] parameters = new string[0];

		/// <summary>
		/// Without both braces the whole text is the name and parameters stays empty. Example:
		/// "a{1,2}" gives start 1 and end 5, name "a", and the substring "{1,2", which yields ["1",
		/// "2"].
		/// </summary>
		public ValueParameters(string content) {
			int start = content.IndexOf("{");
			int end = content.IndexOf("}");
			if (start == -1 || end == -1) {
				valueName = content;
			} else {
				valueName = content.Substring(0, start).Trim();
				parameters = GetParameters(content.Substring(start, end - start));
			}
		}

		/// <summary>
		/// Drops the leading "{" before splitting; parameters are not trimmed.
		/// </summary>
		private static string[] GetParameters(string stringParams) {
			stringParams = stringParams.Substring(1);
			return stringParams.Split(',');
		}

		/// <summary>
		/// Splits off one entry and recurses on the rest. Example: "a{1,2},b" gives end 5 and first
		/// 2, so the search starts at 5 and finds idx 6; "a{1,2}" is parsed and "b" is handled by
		/// the recursive call.
		/// </summary>
		public static List<ValueParameters> GetValueParameters(string content) {
			List<ValueParameters> res = new List<ValueParameters>();

			int end = content.IndexOf("}");
			int first = content.IndexOfAny(",;".ToCharArray());
			// Separators inside the first entry's braces are skipped by searching from the closing
			// brace; a separator before the opening brace ends an entry without braces.
			int idx = end > 0 && content.IndexOf("{") < first ? content.IndexOfAny(",;".ToCharArray(), end) : first;
			// A separator at index 0 or none at all leaves the whole text as one entry.
			if (idx > 0) {
				res.Add(new ValueParameters(content.Substring(0, idx)));
				res.AddRange(GetValueParameters(content.Substring(idx + 1)));
			} else {
				res.Add(new ValueParameters(content));
			}
			return res;
		}

	}
}
