/*
 * Tests a schema Visitor by recording its walk as a tree. NodeFactory creates a Node for each
 * schema object it is given, each Node attaching itself to its parent, and RecordingVisitor
 * overrides the appinfo, base-type and cycle hooks to add notes to the current node. Render prints
 * the tree with two spaces of indentation per level, so each test compares one string against the
 * expected shape. Further tests cover type-code mapping and numbered prefix registration.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using JALRERIX.Tools.Xml.Schema;
using Xunit;

namespace XmlSchema.Tests
{
    public sealed class Node : IVisited
    {
        private readonly List<Node> children = new List<Node>();

        public Node(Node parent, XmlSchemaObject schemaObject)
        {
            Parent = parent;
            SchemaObject = schemaObject;
            // Registering with the parent here is what builds the tree, since the factory only
            // returns the new node.
            if (parent != null) parent.children.Add(this);
        }

        public Node Parent { get; }
        IVisited IVisited.Parent => Parent;
        public IEnumerable<IVisited> Children => children;
        public XmlSchemaObject SchemaObject { get; }

        /// <summary>What the visitor's hooks reported at this node.</summary>
        public List<string> Notes { get; } = new List<string>();

        public string Render(string indent = "")
        {
            // Notes follow the label on the same line, each preceded by a space; children recurse
            // with two more spaces, e.g. 'order', then '  complexType', then '    sequence'.
            var text = new StringBuilder(indent + Label() + string.Concat(Notes.Select(n => " " + n)) + "\n");
            foreach (var child in children) text.Append(child.Render(indent + "  "));
            return text.ToString();
        }

        private string Label()
        {
            switch (SchemaObject)
            {
                // References are labeled with the referenced local name, so a ref node is
                // distinguishable from the global declaration printed beneath it.
                case XmlSchemaElement e: return e.RefName.IsEmpty ? e.Name : "ref " + e.RefName.Name;
                case XmlSchemaAttribute a: return "@" + (a.RefName.IsEmpty ? a.Name : "ref " + a.RefName.Name);
                case XmlSchemaComplexType t: return "complexType" + (t.Name == null ? "" : " " + t.Name);
                // Other objects use their type name without the XmlSchema prefix, lowercased:
                // XmlSchemaSequence gives 'sequence', XmlSchemaAttributeGroupRef gives
                // 'attributegroupref'.
                default: return SchemaObject.GetType().Name.Substring("XmlSchema".Length).ToLowerInvariant();
            }
        }
    }

    public sealed class NodeFactory : VisitedFactory<Node>
    {
        public System.Type Pruned { get; set; }

        public override Node Create(Node parent, XmlSchemaObject schemaObject, Visitor<Node> visitor)
        {
            // Returning null for an instance of Pruned drops that object, and the pruning test
            // shows its whole subtree is left out too.
            return Pruned != null && Pruned.IsInstanceOfType(schemaObject) ? null : new Node(parent, schemaObject);
        }
    }

    /// <summary>Notes at each node what the overridable hooks were told.</summary>
    public sealed class RecordingVisitor : Visitor<Node>
    {
        public RecordingVisitor(XmlSchemaSet set, NodeFactory factory = null) : base(set, factory ?? new NodeFactory()) { }

        protected override void TraverseAppInfo(XmlSchemaAppInfo schemaAppInfo, Node visited)
        {
            // Markup[0] is the first node inside xs:appinfo; for plain text content its Value is
            // that text, e.g. 'order info'.
            visited.Notes.Add("'" + schemaAppInfo.Markup[0].Value + "'");
        }

        protected override void TraverseBaseType(XmlTypeCode typeCode, Node visited)
        {
            // Records the built-in type code reported for this node by enum name, e.g. Int for
            // xs:int.
            visited.Notes.Add(typeCode.ToString());
        }

        protected override void TraverseCycle(XmlSchemaElement xse, Node v)
        {
            v.Notes.Add("cycle");
        }
    }

    public class VisitorTests
    {
        /// <summary>
        /// Covers an inline complex type, element and attribute references, a choice, an attribute
        /// group, and an abstract head element with two substitution members.
        /// </summary>
        private const string OrderSchema = @"
  <xs:element name='order'>
    <xs:annotation><xs:appinfo>order info</xs:appinfo><xs:documentation>An order.</xs:documentation></xs:annotation>
    <xs:complexType>
      <xs:sequence>
        <xs:element ref='t:note'/>
        <xs:choice>
          <xs:element name='pickup' type='xs:string'/>
          <xs:element name='delivery' type='xs:date'/>
        </xs:choice>
        <xs:element ref='t:payment'/>
      </xs:sequence>
      <xs:attribute name='id' type='xs:int' use='required'/>
      <xs:attribute ref='t:lang'/>
      <xs:attributeGroup ref='t:audit'/>
    </xs:complexType>
  </xs:element>
  <xs:element name='note' type='xs:string'/>
  <xs:element name='payment' abstract='true'/>
  <xs:element name='cash' substitutionGroup='t:payment'/>
  <xs:element name='card' substitutionGroup='t:payment' type='xs:string'/>
  <xs:attribute name='lang' type='xs:language'/>
  <xs:attributeGroup name='audit'><xs:attribute name='by' type='xs:string'/></xs:attributeGroup>";

        [Fact]
        public void TraverseElementBuildsTheTreeOfTheSchema()
        {
            var set = Schemas.Compile(OrderSchema);

            // In the expected tree, attributes and the attribute group precede the sequence, each
            // reference has its global declaration as its only child, and the abstract payment
            // lists cash and card beneath it; payment and cash, which declare no type, carry no
            // type note.
            var root = new RecordingVisitor(set).TraverseElement(Schemas.Element(set, "order"));

            // The appinfo note proves TraverseAppInfo runs (the annotation fork is on the item).
            Assert.Equal(
                "order\n" +
                "  appinfo 'order info'\n" +
                "  documentation\n" +
                "  complexType\n" +
                "    @id Int\n" +
                "    @ref lang\n" +
                "      @lang Language\n" +
                "    attributegroupref\n" +
                "      attributegroup\n" +
                "        @by String\n" +
                "    sequence\n" +
                "      ref note\n" +
                "        note String\n" +
                "      choice\n" +
                "        pickup String\n" +
                "        delivery Date\n" +
                "      ref payment\n" +
                "        payment\n" +
                "          cash\n" +
                "          card String\n",
                root.Render());
        }

        [Fact]
        public void RecursiveElementStopsAtItsSecondOccurrence()
        {
            var set = Schemas.Compile(@"
  <xs:element name='folder'>
    <xs:complexType><xs:sequence><xs:element ref='t:folder' minOccurs='0'/></xs:sequence></xs:complexType>
  </xs:element>");

            // The element reaches itself through its own ref; the second folder node gets the
            // cycle note and no children, which ends the recursion.
            var root = new RecordingVisitor(set).TraverseElement(Schemas.Element(set, "folder"));

            Assert.Equal(
                "folder\n" +
                "  complexType\n" +
                "    sequence\n" +
                "      ref folder\n" +
                "        folder cycle\n",
                root.Render());
        }

        [Fact]
        public void TypeNamedElementWalksTheGlobalType()
        {
            var set = Schemas.Compile(@"
  <xs:element name='part' type='t:partType'/>
  <xs:complexType name='partType'><xs:sequence><xs:element name='size' type='xs:int'/></xs:sequence></xs:complexType>");

            // A type attribute naming a global complex type shows that type by name under the
            // element, followed by its content.
            var root = new RecordingVisitor(set).TraverseElement(Schemas.Element(set, "part"));

            Assert.Equal("part\n  complexType partType\n    sequence\n      size Int\n", root.Render());
        }

        [Fact]
        public void FactoryReturningNullPrunesThatBranch()
        {
            var set = Schemas.Compile(OrderSchema);
            var factory = new NodeFactory { Pruned = typeof(XmlSchemaComplexType) };

            var root = new RecordingVisitor(set, factory).TraverseElement(Schemas.Element(set, "order"));

            // Pruning the complex type removes attributes and particles alike, while the
            // annotation's appinfo and documentation nodes remain.
            Assert.Equal("order\n  appinfo 'order info'\n  documentation\n", root.Render());
        }

        /// <summary>
        /// anySimpleType maps to AnyAtomicType and anyType to Item; an unknown name, or a known
        /// name outside the XML Schema namespace, yields null.
        /// </summary>
        [Theory]
        [InlineData("string", Schemas.Xs, XmlTypeCode.String)]
        [InlineData("anySimpleType", Schemas.Xs, XmlTypeCode.AnyAtomicType)]
        [InlineData("anyType", Schemas.Xs, XmlTypeCode.Item)]
        [InlineData("noSuchType", Schemas.Xs, null)]
        [InlineData("string", "urn:t", null)]
        public void GetTypeCodeMapsOnlyXmlSchemaNames(string name, string ns, XmlTypeCode? expected)
        {
            Assert.Equal(expected, Visitor<Node>.GetTypeCode(new XmlQualifiedName(name, ns)));
        }

        [Fact]
        public void RegisterNewPrefixTakesTheFirstFreeNumberedPrefix()
        {
            // p1 is declared in the schema itself, so the numbering must skip it.
            var set = Schemas.Compile("<xs:element name='a'/>", "xmlns:p1='urn:taken'");
            var visitor = new RecordingVisitor(set);

            Assert.Equal("urn:t", visitor.Manager.LookupNamespace("t"));
            Assert.Equal("p2", visitor.RegisterNewPrefix("urn:new"));
            // Registering the same namespace again takes a new prefix, so the prefixes counted as
            // taken include those registered earlier on this visitor.
            Assert.Equal("p3", visitor.RegisterNewPrefix("urn:new"));
            Assert.Equal("urn:new", visitor.Manager.LookupNamespace("p3"));
        }
    }
}
