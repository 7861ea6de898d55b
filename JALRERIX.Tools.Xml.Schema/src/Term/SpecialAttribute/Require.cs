using System;
using System.Xml;

namespace JALRERIX.Tools.Xml.Schema.Term.SpecialAttribute
{
    /// <summary>
    /// Provides an embedded rule that controls what happens if an expected attribute doesn't exist.
    /// </summary>    
    public class Require:SpecialAttributeBase
    {
        public Require(string name, TermDefinition td):base(name, td)
        {
        }

        public static Require Read(XmlNode xn, TermDefinition td)
        {
            // A missing node returns null instead of throwing; callers must check.
            if (xn == null)
                return null;
            // InnerXml is used, so any child markup stays in the name.
            return new Require(xn.InnerXml, td);
        }

        public override Action GetMatchAction()
        { return Action.Require; }

        public override Action GetNotMatchAction()
        { return Action.Leave; }
    }
}
