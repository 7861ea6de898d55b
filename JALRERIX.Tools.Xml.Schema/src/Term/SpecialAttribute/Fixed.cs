/*
 * A special attribute of a term definition that stands for a fixed value. A match maps to the
 * Fixed action, and no match leaves the item as it is.
 */
using System;
using System.Xml;

namespace JALRERIX.Tools.Xml.Schema.Term.SpecialAttribute
{
    public class Fixed: SpecialAttributeBase
    {
        public Fixed(string name, TermDefinition td) : base(name, td) { }

        public static Fixed Read(XmlNode xn, TermDefinition td)
        {
            // A missing node gives null instead of an instance. A present node's inner XML,
            // including any child markup, becomes the name.
            if (xn == null) return null;
            else return new Fixed(xn.InnerXml, td);
        }
        public override Action GetMatchAction()
        {
            return Action.Fixed;
        }
        public override Action GetNotMatchAction()
        {
            return Action.Leave;
        }
    }
}
