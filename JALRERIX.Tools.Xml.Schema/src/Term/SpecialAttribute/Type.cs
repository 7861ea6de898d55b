/*
 * A special attribute of a term definition that stands for a type. A match maps to the Type
 * action, and no match maps to Leave.
 */
using System;
using System.Xml;

namespace JALRERIX.Tools.Xml.Schema.Term.SpecialAttribute
{
    public class Type: SpecialAttributeBase
    {
        public Type(string name, TermDefinition td) : base(name, td) { }

        public override Action GetMatchAction()
        {
            return Action.Type;
        }
        public override Action GetNotMatchAction()
        {
            return Action.Leave;
        }

        /// <summary>
        /// Inside this namespace, Type names this class rather than System.Type. A null node gives
        /// null, and otherwise the inner XML becomes the name.
        /// </summary>
        public static Type Read(XmlNode xn, TermDefinition td)
        {
            if (xn == null) return null;
            else return new Type(xn.InnerXml, td);
        }
    }
}
