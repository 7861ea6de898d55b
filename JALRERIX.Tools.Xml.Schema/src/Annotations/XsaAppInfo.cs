/*
 * Wraps the child nodes of an appinfo element for an annotation item and copies them into the
 * owner annotator's document.
 */
using System.Collections.Generic;
using System.Xml;

namespace JALRERIX.Tools.Xml.Schema.Annotations {
	public class XsaAppInfo {
		public const string AppInfoName = "appInfo";

		public Annotator Owner {
			get {
				return item.owner;
			}
		}

		private XmlNodeList content;

		public XmlNode[] GetContent() {
			List<XmlNode> l = new List<XmlNode>();
			for (int i = 0; i < content.Count; i++) {
				l.Add(content[i]);
			}
			return l.ToArray();
		}


		public Item item;

		public XsaAppInfo(XmlNodeList content) {
			this.content = content;
		}

		/// <summary>
		/// item and its owner must be set first; each node is deep-imported into the owner's
		/// document.
		/// </summary>
		public virtual XmlNode ToXml() {
			XmlElement e;

			e = Owner.Doc.CreateElement(AppInfoName, Annotator.NS);

			foreach (XmlNode xn in content) {
				e.AppendChild(Owner.Doc.ImportNode(xn, true));
			}
			return e;
		}

		/// <summary>
		/// i is not stored; the caller must assign item.
		/// </summary>
		public static XsaAppInfo FromXml(Item i, XmlElement x) {
			return new XsaAppInfo(x.ChildNodes);
			
		}
	}
}
