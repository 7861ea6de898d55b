using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;


using JALRERIX.Tools.Xml.Schema.Term.Group;
using JALRERIX.Tools.Xml.Schema.Term.SpecialAttribute;
using JALRERIX.Tools.Xml.Schema.Term.Location;

namespace JALRERIX.Tools.Xml.Schema.Term
{
    /// <summary>
    /// One named term read from appinfo: an optional path, its groups, its special attributes, and
    /// constraint values supplied later.
    /// </summary>
    public class TermDefinition
    {
        public const string NS = "urn:bm:tools:xml:schema:terms";

        public static XmlNamespaceManager Tnm
        {
            get
            {
                XmlNamespaceManager manager = new XmlNamespaceManager(new NameTable());
                manager.AddNamespace("term", NS);
                return manager;
            }
        }

        public string name;
        
        /// <summary>
        /// It is expected to hold a relative path to the thing we are talking about.
        /// </summary>
        public Path path;


        List<string> constraintValues = new List<string>();

        /// <summary>
        /// Does this term definition have a constraint value, as well as a group and/or special attribute? If so, it is a 
        /// 'complete' term definition.
        /// </summary>
        public bool HasConstraintValue()
        {
            return ConstraintValues.Count > 0;
        }

        /// <summary>
        /// Set the constraint value - always ignore whitespace. One can construct clever and evil strings that represent
        /// different constraints, so use them how you see fit.
        /// </summary>
        public List<string> ConstraintValues
        {
            get
            {
                return constraintValues;
            }
            // Trims entries in place, so the list passed in is itself changed.
            set
            {
                constraintValues = value;
                for (int n = 0; n < constraintValues.Count; n++)
                {
                    constraintValues[n] = constraintValues[n].Trim();
                }
            }
        }

        public Groups groups;

        public SpecialAttributes attributes;

        /// <summary>
        /// This tests whether the passed in string is a constraint value OR is a group which has a constraint value.
        /// </summary>
        public bool MatchesGroupOrValue(string name)
        {
            // A term without constraint values matches nothing, even a name it lists.
            if (!HasConstraintValue()) return false;
            // For a group name: true if the name itself is a constraint value, or if any
            // constraint value is a member of that group.
            if (groups.Contains(name))
            {
                foreach (string val in ConstraintValues)
                {
                    if (val.Equals(name))
                    {
                        return true;
                    }
                }
                foreach (string val in ConstraintValues)
                {
                    if (groups.GetGroup(name).Contains(val))
                    {
                        return true;
                    }
                }
            }
            return constraintValues.Contains(name);
        }




        public TermDefinition(string name)
        {
            this.name = name;
        }

        public static TermDefinition Read(XmlNode xe)
        {
            // Throws when the node has no name attribute; InnerXml returns the value as escaped
            // markup.
            TermDefinition td = new TermDefinition(xe.SelectSingleNode("@name").InnerXml);
            td.path = Path.Read(xe.SelectSingleNode("term:path", Tnm));
            td.groups = Groups.Read(xe.SelectSingleNode("term:groups", Tnm), td);
            td.attributes = SpecialAttributes.Read(xe.SelectSingleNode("term:specialAttributes", Tnm), td);
            return td;
        }
    }
}
