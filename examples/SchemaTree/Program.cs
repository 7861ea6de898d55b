// Prints the root names of an .xsd and, for each root element, its element and attribute tree,
// built by the schema library's Visitor with this program's own IVisited and VisitedFactory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using JALRERIX.Tools.Xml.Schema;
using JALRERIX.Tools.Xml.Schema.Utils;

namespace SchemaTree
{
    /// <summary>
    /// The node the Visitor builds for each schema object it walks; the constructor links it into
    /// its parent's list, so the tree grows as nodes are created.
    /// </summary>
    class TreeNode : IVisited
    {
        public TreeNode(TreeNode parent, XmlSchemaObject schemaObject)
        {
            Parent = parent;
            SchemaObject = schemaObject;
            // A null parent marks the top node, which joins no list.
            parent?.Nodes.Add(this);
        }

        public IVisited Parent { get; }
        public List<TreeNode> Nodes { get; } = new List<TreeNode>();
        /// <summary>
        /// Exposes Nodes through the IVisited interface.
        /// </summary>
        public IEnumerable<IVisited> Children => Nodes;
        public XmlSchemaObject SchemaObject { get; }
    }

    class TreeNodeFactory : VisitedFactory<TreeNode>
    {
        public override TreeNode Create(TreeNode parent, XmlSchemaObject schemaObject, Visitor<TreeNode> visitor)
        {
            return new TreeNode(parent, schemaObject);
        }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            // Exit code 2 marks a wrong argument count; 0 is returned once every root is printed.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: SchemaTree <file.xsd>");
                return 2;
            }

            var set = SchemaUtils.GetSchemaSet(args[0]);
            var prober = new SchemaProber(set);
            // Without a target namespace the empty namespace is used, which is how an
            // XmlQualifiedName names unqualified global elements.
            var targetNamespace = prober.SchemaSetHelper.MainSchema.TargetNamespace ?? string.Empty;
            var visitor = new Visitor<TreeNode>(set, new TreeNodeFactory());

            var rootNames = prober.GetRootNames().ToList();
            Console.WriteLine("Root names: " + string.Join(", ", rootNames));
            foreach (var name in rootNames)
            {
                Console.WriteLine();
                // Global elements are keyed by qualified name, so each root name is looked up in
                // the main schema's target namespace.
                var element = (XmlSchemaElement)set.GlobalElements[new XmlQualifiedName(name, targetNamespace)];
                // Each root is traversed on its own and printed from depth zero.
                Print(visitor.TraverseElement(element), 0);
            }
            return 0;
        }

        // Only elements and attributes are printed; a reference shows through the declaration it names.
        static void Print(TreeNode node, int depth)
        {
            // A node without a label is not printed but its children still are, at the same depth,
            // so for element a holding a sequence with element b, b is printed two spaces in from
            // a.
            var label = Label(node);
            if (label != null)
            {
                Console.WriteLine(new string(' ', 2 * depth) + label);
                depth++;
            }
            foreach (var child in node.Nodes)
            {
                Print(child, depth);
            }
        }

        static string Label(TreeNode node)
        {
            if (node.SchemaObject is XmlSchemaElement element && element.RefName.IsEmpty)
            {
                // The visitor stops a recursive element at its second occurrence.
                if (node.IsAncestorOf(element)) return element.Name + " (recursive)";
                // An abstract element gets a marker after its name, e.g. "shape (abstract)".
                return element.Name + (element.IsAbstract ? " (abstract)" : string.Empty);
            }
            if (node.SchemaObject is XmlSchemaAttribute attribute && attribute.RefName.IsEmpty)
            {
                // The "@" prefix follows XPath's attribute notation, e.g. "@id".
                return "@" + attribute.Name;
            }
            return null;
        }
    }
}
