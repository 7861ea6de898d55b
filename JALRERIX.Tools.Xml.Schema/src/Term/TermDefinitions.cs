/*
 * Loads term definitions from the appinfo of the main schema in a schema set and indexes them by
 * name. It also registers each definition's special attributes by qualified name. Those special
 * attributes sit as unhandled attributes on schema objects and are read back into actions.
 * PerformActions walks the Visited tree from SchemaProber and applies each node's actions.
 * Prohibited nodes are recorded as phantoms and removed only after the whole walk.
 * GenerateSafeContract walks the same tree and makes optional every node that carries one of a
 * given set of special attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

using JALRERIX.Tools.Xml.Schema.Term.SpecialAttribute;
using JALRERIX.Tools.Xml.Schema.Utils;
using System.Collections;

namespace JALRERIX.Tools.Xml.Schema.Term
{
    public class TermDefinitions
    {
        public XmlSchemaSet schema;
        SchemaSetHelper schemaSetHelper;

        /// <summary>
        /// Created on first use from whatever schema holds at that moment. The schema constructors
        /// set schema before Read touches this property.
        /// </summary>
        private SchemaSetHelper SchemaSetHelper
        {
            get
            {
                if (schemaSetHelper == null)
                {
                    schemaSetHelper = new SchemaSetHelper(schema);
                }
                return schemaSetHelper;
            }
        }

        /// <summary>
        /// Nodes whose actions included Prohibit. They are collected during the walk so that
        /// RemoveSelf can run on them afterwards.
        /// </summary>
        List<Visited> phantoms = new List<Visited>();

        /// <summary>
        /// Keyed by term name; Dictionary.Add throws ArgumentException when two definitions share a
        /// name.
        /// </summary>
        Dictionary<string, TermDefinition> termDefinitionDictionary = new Dictionary<string, TermDefinition>();
        
        public ArrayList groupsAndValues = new ArrayList();

        /// <summary>
        /// Keyed by the XmlQualifiedName that NameResolver produces. Hashtable.Add throws if two
        /// terms register the same qualified name.
        /// </summary>
        public Hashtable specialAttributes = new Hashtable();

        /// <summary>
        /// Leaves schema null and reads nothing.
        /// </summary>
        public TermDefinitions()
        {
        }

        /// <summary>
        /// Builds a new manager on every access from the main schema's namespace declarations.
        /// </summary>
        public XmlNamespaceManager Tnm
        {
            get
            {
                return GetNamespaceManager(SchemaSetHelper);
            }
        }

        /// <summary>
        /// Binds every prefix declared on the main schema, then binds "term" to TermDefinition.NS,
        /// so names can be resolved against either.
        /// </summary>
        private static XmlNamespaceManager GetNamespaceManager(SchemaSetHelper s)
        {
            XmlNamespaceManager manager = new XmlNamespaceManager(new NameTable());
            foreach (XmlQualifiedName qn in s.MainSchema.Namespaces.ToArray())
            {
                manager.AddNamespace(qn.Name, qn.Namespace);
            }
            manager.AddNamespace("term", TermDefinition.NS);
            return manager;
        }


        /// <summary>
        /// The constructor that allows creation of term definitions for each constraint, so that
        /// the constraint can be stated elsewhere.
        /// </summary>
        public TermDefinitions(XmlSchemaSet xs, IDictionary<string, string> terms) : this(xs)
        {
            // Values are split on space, semicolon and apostrophe; for example "x;y z" gives "x",
            // "y" and "z". Names with no matching definition are skipped. The chained constructor
            // has already run Read, so the lookups below can succeed.
            if (terms != null)
            {
                foreach (string termName in terms.Keys)
                {
                    TermDefinition td = GetTermDefinition(termName);
                    if (td != null)
                    {
                        td.ConstraintValues = new List<string>(terms[termName].Split(" ;'".ToCharArray()));
                    }
                }
            }
        }


        /// <summary>
        /// Definitions are read immediately, so the object is ready as soon as construction
        /// finishes.
        /// </summary>
        public TermDefinitions (XmlSchemaSet xs)
        {
            this.schema = xs;
            Read();
        }

        public TermDefinitions(String fileName) : this(SchemaUtils.GetSchemaSet(fileName)){}

        public TermDefinitions(SchemaProber sp) : this(sp.SchemaSet) { }

        public ArrayList GetNames()
        {
            return new ArrayList(termDefinitionDictionary.Keys);
        }

        /// <summary>
        /// The prefix is resolved through the schema's own namespace bindings, so the stored key
        /// holds the namespace URI rather than the prefix.
        /// </summary>
        private void AddSpecialAttribute(SpecialAttributeBase sa)
        {
            NameResolver nr = new NameResolver(sa.prefix, sa.localName, Tnm);
            specialAttributes.Add(nr.Name, sa);
            
        }

        /// <summary>
        /// This reads td.attributes directly, and each of the definition's special attributes must
        /// have a qualified name that is not yet registered.
        /// </summary>
        public void Add(TermDefinition td)
        {
            termDefinitionDictionary.Add(td.name, td);
            foreach (SpecialAttributeBase sa in td.attributes.GetExistingAttributes())
            {
                AddSpecialAttribute(sa);
            }
        }

        /// <summary>
        /// Accepts a possibly prefixed name, resolves it to a qualified name and looks that up.
        /// </summary>
        public SpecialAttributeBase GetSpecialAttribute(string name)
        {
            NameResolver nr = new NameResolver(name, Tnm);
            return GetSpecialAttribute(nr.Name);
        }

        /// <summary>
        /// The key is built from local name and namespace URI only, so any prefix bound to the same
        /// namespace finds the same entry.
        /// </summary>
        public SpecialAttributeBase GetSpecialAttribute(XmlAttribute xa)
        {
            XmlQualifiedName xqn = new XmlQualifiedName(xa.LocalName, xa.NamespaceURI);
            return GetSpecialAttribute(xqn);
        }

        /// <summary>
        /// The Hashtable indexer yields null for an unknown name, and the cast passes that null
        /// through.
        /// </summary>
        public SpecialAttributeBase GetSpecialAttribute(XmlQualifiedName xqn)
        {
            return (SpecialAttributeBase)specialAttributes[xqn];
        }

        /// <summary>
        /// Copies the object's current unhandled attributes and builds the new attribute in a
        /// throwaway XmlDocument. It then replaces the attribute with the same qualified name, or
        /// appends one, and writes the array back. Any earlier value of that attribute is lost.
        /// </summary>
        public void SetSpecialAttribute(XmlSchemaAnnotated xsa, SpecialAttributeBase sa, string value)
        {
            ArrayList atts = new ArrayList();
            if (xsa.UnhandledAttributes != null)
                atts.AddRange(xsa.UnhandledAttributes);
            XmlDocument doc = new XmlDocument();
            XmlAttribute xa = doc.CreateAttribute(sa.prefix, sa.localName, NameResolver.GetNamespace(sa.prefix, Tnm));
            xa.Value = value;
            atts = UpdateAttribute(xa, atts);
            xsa.UnhandledAttributes = (XmlAttribute[])atts.ToArray(typeof(XmlAttribute));

        }

        /// <summary>
        /// Update an attribute. This takes an Array List of attributes, finds
        /// the ONE that has the right attribute (by qualified name), and replaces it. If it cannot 
        /// find it, it simply adds a new one. Replacement is done by putting the passed in
        /// XmlAttribute object in the place of the existing one.
        /// </summary>
        /// <param name="att">the Xml Attribute you want to update</param>
        /// <param name="atts">The array list it should be added to</param>
        private static ArrayList UpdateAttribute(XmlAttribute att, ArrayList atts)
        {
            // Only the first match is replaced, and it keeps its position in the list; later
            // duplicates stay untouched.
            for(int n = 0; n < atts.Count; n++){
                XmlAttribute xa = (XmlAttribute)atts[n];
                if (xa.LocalName.Equals(att.LocalName) && xa.NamespaceURI.Equals(att.NamespaceURI))
                {
                    atts[n] = att;
                    return atts;
                }
            }
            atts.Add(att);
            return atts;
        }

        /// <summary>
        /// Schema objects that are not XmlSchemaAnnotated cannot carry unhandled attributes, so
        /// they give an empty result.
        /// </summary>
        public Dictionary<SpecialAttributeBase, string> GetSpecialAttributes(XmlSchemaObject xso)
        {
            XmlSchemaAnnotated xa = xso as XmlSchemaAnnotated;
            if (xa != null)
            {
                return GetSpecialAttributes(xa);
            }
            else
                return new Dictionary<SpecialAttributeBase, string>();
        }

        /// <summary>
        /// Only attributes registered as special are returned, mapped to their raw string values;
        /// all other unhandled attributes are ignored.
        /// </summary>
        public Dictionary<SpecialAttributeBase, string> GetSpecialAttributes(XmlSchemaAnnotated xsa)
        {
            Dictionary<SpecialAttributeBase, string> specialAttributes = new Dictionary<SpecialAttributeBase, string>();
            if (xsa.UnhandledAttributes == null)
                return specialAttributes;
            foreach (XmlAttribute xa in xsa.UnhandledAttributes)
            {
                SpecialAttributeBase sa = GetSpecialAttribute(xa);
                if (sa != null)
                {
                    specialAttributes.Add(sa, xa.Value);
                }
            }
            return specialAttributes;
        }

        /// <summary>
        /// Uses a fresh SchemaProber over the current schema and processes every root it reports.
        /// </summary>
        public void GenerateSafeContract(List<SpecialAttributeBase> sas)
        {
            SchemaProber sp = new SchemaProber(this.schema);
            foreach (Visited rootVisited in sp.GetRootVisiteds())
            {
                GenerateSafeContract(rootVisited, sas);
            }
        }

        /// <summary>
        /// Depth-first. A node is made optional when any of its special attributes is in sas. Its
        /// children are visited whether or not it was changed.
        /// </summary>
        public void GenerateSafeContract(Visited v, List<SpecialAttributeBase> sas)
        {
            Dictionary<SpecialAttributeBase, string> xmlActions = GetSpecialAttributes(v.schemaObject);
            foreach (SpecialAttributeBase sa in xmlActions.Keys)
            {
                if (sas.Contains(sa))
                {
                    v.SetOptional();
                }
            }
            foreach (Visited v1 in v.children)
            {
                GenerateSafeContract(v1, sas);
            }
        }

        public Dictionary<Action, string[]> ParseActions(XmlSchemaObject xso)
        {
            XmlSchemaAnnotated xa = xso as XmlSchemaAnnotated;
            if (xa != null)
            {
                return ParseActions(xa);
            }
            else
                return new Dictionary<Action, string[]>();
        }

        /// <summary>
        /// Prohibit overrides everything else. If it is present the result holds Prohibit alone;
        /// otherwise every action except Leave is kept. For example, Require plus Leave gives only
        /// Require, and Prohibit plus Require gives only Prohibit.
        /// </summary>
        public Dictionary<Action, string[]> ParseActions(XmlSchemaAnnotated xsa)
        {
            Dictionary<Action, string[]> resultActions = new Dictionary<Action, string[]>();
            Dictionary<Action, string[]> xmlActions = GetActions(xsa);
            List<Action> actions = new List<Action>(xmlActions.Keys);
            if (actions.Contains(Action.Prohibit))
            {
                resultActions[Action.Prohibit] = xmlActions[Action.Prohibit];
                return resultActions;
            }
            else
            {
                foreach (Action act in xmlActions.Keys)
                {
                    if (!act.Equals(Action.Leave))
                    {
                        resultActions[act] = xmlActions[act];
                    }
                }
                return resultActions;
            }
        }

        /// <summary>
        /// Each special attribute turns its own value into an action and parameters. If two
        /// attributes yield the same action, the one enumerated later overwrites the earlier.
        /// </summary>
        Dictionary<Action, string[]> GetActions(XmlSchemaAnnotated xsa)
        {
            Dictionary<SpecialAttributeBase, string> xsaDict = GetSpecialAttributes(xsa);
            Dictionary<Action, string[]> act = new Dictionary<Action, string[]>();
            foreach (SpecialAttributeBase xa in xsaDict.Keys)
            {
                string[] param;
                Action a = xa.GetAction(xsaDict[xa], out param);
                act[a] = param;
            }
            return act;
        }

        /// <summary>
        /// Returns null rather than throwing when the name is unknown.
        /// </summary>
        public TermDefinition GetTermDefinition(string name)
        {
            if (termDefinitionDictionary.ContainsKey(name))
            {
                return termDefinitionDictionary[name];
            }
            return null;
        }


        /// <summary>
        /// Definitions come only from the appinfo of the main schema.
        /// </summary>
        private void Read()
        {
            Read(SchemaUtils.GetAppInfo(SchemaSetHelper.MainSchema));
        }


        /// <summary>
        /// A null appinfo means no definitions. Children are chosen by local name "termDefinition"
        /// alone; their namespace is not checked.
        /// </summary>
        private void Read(XmlNode[] appInfo)
        {
            if (appInfo == null) return;
            foreach (XmlNode child in appInfo)
            {
                if (child.LocalName.Equals("termDefinition"))
                {
                    Add(TermDefinition.Read(child));
                }
            }
        }


        /// <summary>
        /// A node is added to phantoms at most once, even if it is processed again.
        /// </summary>
        internal bool PerformAction(Visited v)
        {
            Dictionary<Action, string[]> dictionary = ParseActions(v.schemaObject);
            bool vIsPhantom = PerformAction(v, dictionary);
            if (vIsPhantom && !phantoms.Contains(v))
            {
                phantoms.Add( v );
            }
            return vIsPhantom;
        }
        

        /// <summary>
        /// Phantoms are removed with RemoveSelf only after every root has been walked.
        /// </summary>
        public void PerformActions()
        {
            SchemaProber sp = new SchemaProber(schema);
            foreach (Visited rootVisited in sp.GetRootVisiteds())
            {
                PerformActions(rootVisited);
            }
            RemovePhantoms();
        }
        /// <summary>
        /// Pre-order: a node's actions run before its children are visited, and children of a
        /// prohibited node are still walked.
        /// </summary>
        public void PerformActions(Visited v)
        {
            this.PerformAction(v);
            foreach (Visited child in v.children)
            {
                PerformActions(child);
            }
        }


        /// <summary>
        /// Returns true only for Prohibit, which removes the schema object and stops at once.
        /// ParseActions never pairs Prohibit with other actions. DefaultValue, Fixed and Type use
        /// only their first parameter.
        /// </summary>
        internal static bool PerformAction(Visited v, Dictionary<Action, string[]> actions)
        {
            foreach (Action act in actions.Keys)
            {
                switch (act)
                {
                    case Action.Prohibit:
                        {
                            v.RemoveSchemaObject();
                            return true;
                        }
                    case Action.Require:
                        {
                            v.SetRequired();
                            break;
                        }
                    case Action.DefaultValue:
                        {
                            string s = actions[act][0];
                            v.SetDefault(s);
                            break;
                        }
                    case Action.Fixed:
                        {
                            string s = actions[act][0];
                            v.SetFixed(s);
                            break;
                        }
                    case Action.MaxOccurs:
                        {
                            // Only the first parameter is used; "unbounded" gives decimal.MaxValue,
                            // as the schema object model reads it.
                            string s = actions[act][0];
                            decimal max = s == "unbounded" ? decimal.MaxValue : Convert.ToDecimal(s);
                            v.MaxOccurs = max;
                            break;
                        }
                    case Action.Type:
                        {
                            // The type name is resolved against the main schema of the node's
                            // owner plus the "term" prefix. The cast requires the schema object to
                            // be an XmlSchemaElement and throws InvalidCastException for any other
                            // kind.
                            NameResolver nr = new NameResolver(actions[act][0], GetNamespaceManager(v.owner.SchemaSetHelper));
                            ((XmlSchemaElement)v.schemaObject).SchemaTypeName = nr.Name;

                            break; 
                        }
                }
            }
            return false;
        }

        /// <summary>
        /// The list is not cleared afterwards, so a second call runs RemoveSelf on the same nodes
        /// again.
        /// </summary>
        public void RemovePhantoms()
        {
            foreach (Visited v in phantoms)
            {
                v.RemoveSelf();
            }
        }
    }




}
