/*
 * A special attribute of a term definition that stands for maxOccurs. A match maps to the
 * MaxOccurs action, and no match maps to Leave.
 */
using System;
using System.Xml;

namespace JALRERIX.Tools.Xml.Schema.Term.SpecialAttribute
{
    public class MaxOccurs: SpecialAttributeBase
    {
        public MaxOccurs(string name, TermDefinition td) : base(name, td) { }

        public static MaxOccurs Read(XmlNode xn, TermDefinition td)
        {
            // A null node gives null. Otherwise the raw inner XML text becomes the name, with no
            // parsing into a number or "unbounded".
            if (xn == null) return null;
            else return new MaxOccurs(xn.InnerXml, td);
        }
        public override Action GetMatchAction()
        {
            return Action.MaxOccurs;
        }
        public override Action GetNotMatchAction()
        {
            return Action.Leave;
        }
    }
}
