/*
 * Keeps a list of annotation items and an XML document whose root is the "annotations" element in
 * NS. Items come from a loaded annotations document, from the Add methods, or from the appinfo
 * nodes of a probed schema (Detach). Attach applies each item to a schema set: by name when the
 * item has no path, otherwise through a SchemaSelector built from visited nodes. ToXml rebuilds
 * the document from the items. Every added item gets this annotator as its owner, and its appinfo
 * uses that owner's document to create nodes.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema.Annotations {
	public class Annotator {
		public const string NS = "urn:bm:tools:xml:schema:annotations";
		public const string RootName = "annotations";
		public const string SchemaPath = "schemaPath";

		/// <summary>
		/// Built from Doc on first use and cached in xnm after that.
		/// </summary>
		public XmlNamespaceManager Xnm {
			get {
				if (xnm == null) {
					xnm = Utils.NamespaceManager.GetManager(Doc);
				}
				return xnm;
			}
		}
		private XmlNamespaceManager xnm;

		/// <summary>
		/// Returns a new manager on every call, mapping the "xsa" prefix to NS, for XPath queries
		/// such as "xsa:*" in Init.
		/// </summary>
		public static XmlNamespaceManager Ansm {
			get {
				XmlNamespaceManager xnm = new XmlNamespaceManager(new NameTable());
				xnm.AddNamespace("xsa", NS);
				return xnm;
			}
		}


		private XmlDocument doc = new XmlDocument();
		/// <summary>
		/// Adds the root element the first time an empty document is read, so code that needs the
		/// root should go through Doc rather than the doc field.
		/// </summary>
		public XmlDocument Doc {
			get {
				if (doc.DocumentElement == null) {
					XmlElement e = doc.CreateElement(RootName, NS);
					doc.AppendChild(e);
				}
				return doc;
			}
		}

		/// <summary>
		/// Returns null if a loaded document's top element has another name or namespace, and Init
		/// then fails on Root.HasAttribute.
		/// </summary>
		public XmlElement Root {
			get {
				return this.Doc[RootName, NS];
			}
		}

		List<Item> items = new List<Item>();
		string schemaPath;

		public Annotator() {}

		public Annotator(string docPath) {
			XmlDocument d = new XmlDocument();
			d.Load(docPath);
			Init(d);
		}

		public Annotator(XmlDocument doc) {
			Init(doc);
		}

		/// <summary>
		/// doc must be assigned first so that Root reads the loaded document. Only direct children
		/// of the root in NS become items, and any child for which Item.FromXml returns null is
		/// dropped by AddItem.
		/// </summary>
		private void Init(XmlDocument doc) {
			this.doc = doc;
			if (Root.HasAttribute(SchemaPath)) {
				schemaPath = Root.GetAttribute(SchemaPath);
			}
			foreach (XmlElement e in Root.SelectNodes("xsa:*", Ansm)) {
				AddItem(Item.FromXml(e));
			}
		}

		public void SetSchemaPath(string path) {
			schemaPath = path;
		}

		/// <summary>
		/// The owner is set before the item is stored because the item's XML output reaches the
		/// document through it; a null item is ignored.
		/// </summary>
		private void AddItem(Item i) {
			if (i != null) {
				i.owner = this;
				items.Add(i);
			}
		}

		public Items.ElementAnnotation AddElement(string name, string path) {
			Items.ElementAnnotation a = new Items.ElementAnnotation(name, path);
			AddItem(a);
			return a;
		}

		public Items.ElementRefAnnotation AddElementRef(string name, string path) {
			Items.ElementRefAnnotation a = new Items.ElementRefAnnotation(name, path);
			AddItem(a);
			return a;
		}

		public Items.AttributeAnnotation AddAttribute(string name, string path) {
			Items.AttributeAnnotation a = new Items.AttributeAnnotation(name, path);
			AddItem(a);
			return a;
		}

		public Items.AttributeRefAnnotation AddAttributeRef(string name, string path) {
			Items.AttributeRefAnnotation a = new Items.AttributeRefAnnotation(name, path);
			AddItem(a);
			return a;
		}

		public Items.GroupAnnotation AddGroup(string name, string path) {
			Items.GroupAnnotation a = new Items.GroupAnnotation(name, path);
			AddItem(a);
			return a;
		}

		public Items.GroupRefAnnotation AddGroupRef(string name, string path) {
			Items.GroupRefAnnotation a = new Items.GroupRefAnnotation(name, path);
			AddItem(a);
			return a;
		}

		public Items.GroupBaseAnnotation AddGroupBase(string name, string path) {
			Items.GroupBaseAnnotation a = new Items.GroupBaseAnnotation(name, path);
			AddItem(a);
			return a;
		}

		public Items.FacetAnnotation AddFacet(string name, string path, string value) {
			Items.FacetAnnotation a = new Items.FacetAnnotation(name, path, value);
			AddItem(a);
			return a;
		}

		public void Attach(XmlSchemaSet xs, Visited v) {
			SchemaSelector ss = new SchemaSelector(v);
			ProcessAttachments(xs, ss);
		}

		public void Attach(XmlSchemaSet xs, List<Visited> vs) {
			SchemaSelector ss = new SchemaSelector(vs);
			ProcessAttachments(xs, ss);
		}

		/// <summary>
		/// Items are attached in the order they were added.
		/// </summary>
		private void ProcessAttachments(XmlSchemaSet xs, SchemaSelector ss) {
			foreach (Item i in items) {
				if (null == i.Path) {
					i.AttachByName(xs);
				} else {
					i.AttachByPath(ss);
				}
			}
		}

		/// <summary>
		/// Replaces doc with an empty document, so anything loaded earlier is discarded; Root then
		/// creates the root through Doc, and item nodes built through the owner's Doc belong to
		/// this new document.
		/// </summary>
		public XmlDocument ToXml() {
			doc = new XmlDocument();
			if (schemaPath != null) {
				Root.SetAttribute(SchemaPath, schemaPath);
			}
			foreach (Item i in items) {
				Root.AppendChild(i.ToXml());
			}
			return doc;
		}

		public static Annotator FromXml(XmlDocument xd) {
			return new Annotator(xd);
		}

		#region Detach
		/// <summary>
		/// Walks every root visited node of the probed file, collects its appinfo descendants and
		/// turns each into an item; null results are skipped.
		/// </summary>
		public static Annotator Detach(string filePath) {
			Xml.Schema.SchemaProber sp = new Xml.Schema.SchemaProber(filePath);

			System.Collections.ArrayList vs = sp.GetRootVisiteds();
			List<Xml.Schema.VisitedAppInfo> vais = new List<Xml.Schema.VisitedAppInfo>();

			foreach (Visited v in vs) {
				vais.AddRange(CollectAppInfos(v));
			}

			Annotator A = new Annotator();
			foreach (VisitedAppInfo vai in vais) {
				A.AddItem(Item.FromAppInfo(vai));
			}
			return A;
		}

		/// <summary>
		/// Depth-first: an appinfo node is listed before its own descendants, and v itself is never
		/// included.
		/// </summary>
		private static List<VisitedAppInfo> CollectAppInfos(Visited v) {
			List<VisitedAppInfo> res = new List<VisitedAppInfo>();
			VisitedAppInfo test;
			foreach (Visited aux in v.children) {
				test = aux as VisitedAppInfo;
				if (test != null) {
					res.Add(test);
				}
				res.AddRange(CollectAppInfos(aux));
			}
			return res;
		}
		#endregion
	}
}
