/*
 * Keeps value groups keyed by name, read from the "term:group" children of a node.
 */
using System;
using System.Collections;
using System.Xml;

namespace JALRERIX.Tools.Xml.Schema.Term.Group {
	public class Groups {
		
		Hashtable h = new Hashtable();

		public Groups() { }

		/// <summary>
		/// Hashtable.Add throws if a group with the same name is already present.
		/// </summary>
		public void Add(ValuesGroup g) { h.Add(g.name, g); }

		public bool Contains(string name) { return h.Contains(name); }

		public ValuesGroup GetGroup(string name) { return (ValuesGroup)h[name]; }

		public ArrayList GetGroups() { return new ArrayList(h.Values); }

		/// <summary>
		/// Flattens each group into its name followed by its values, e.g. g1 with a, b gives [g1,
		/// a, b]; group order follows the hashtable.
		/// </summary>
		public ArrayList GetGroupsAndValues() {
			ArrayList res = new ArrayList();
			ArrayList groups = GetGroups();
			
			foreach (ValuesGroup g in groups) {
				res.Add(g.name);
				res.AddRange(g.Get());
			}

			return res;
		}

		#region Reading
		/// <summary>
		/// A null node gives an empty set of groups.
		/// </summary>
		public static Groups Read(XmlNode xn, TermDefinition td) {
			Groups res = new Groups();

			if (xn == null) return res;

			XmlNodeList l = xn.SelectNodes("term:group", TermDefinition.Tnm);
			foreach (XmlNode node in l) {
				res.Add(ValuesGroup.Read(node, td));
			}

			return res;
		}
		#endregion
	}
}
