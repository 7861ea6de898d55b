/*
 * Holds the seven special-attribute settings read from one term definition node; a field stays
 * null when its child element is missing. Read fills each field by selecting that child's name
 * attribute with the term namespace manager and passing the result, together with the term
 * definition, to the setting type's own Read. The Attributes list is then built lazily from the
 * fields and used for lookup and filtering.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace JALRERIX.Tools.Xml.Schema.Term.SpecialAttribute
{
    public class SpecialAttributes
    {
        private List<SpecialAttributeBase> attributes;
        public Prohibit prohibit;
        public Require require;
        public SingleOut singleOut;
        public MaxOccurs maxOccurs;
        public DefaultValue defaultV;
        public Fixed fixedV;
        public Type type;

        /// <summary>
        /// The list is a snapshot taken on first access, so fields assigned afterwards are not
        /// reflected in it. Null fields are kept as entries, in the fixed order prohibit, require,
        /// singleOut, maxOccurs, default, fixed, type.
        /// </summary>
        public List<SpecialAttributeBase> Attributes
        {
            get
            {
                if (attributes == null)
                    attributes = new List<SpecialAttributeBase>(
                        new SpecialAttributeBase[] {
                            prohibit,
                            require,
                            singleOut,
                            maxOccurs,
                            defaultV,
                            fixedV,
                            type
                        }
                    );
                return attributes;
            }
        }

        public bool Contains(SpecialAttributeBase sa)
        {
            // Only non-null entries are compared, and the entry's own Equals decides whether it
            // matches.
            foreach (SpecialAttributeBase i in Attributes)
            {
                // NullReferenceException prone
                if (i != null && i.Equals(sa)) return true;
            }
            return false;
        }

        /// <summary>
        /// Drops the null slots and keeps the fixed order; for example, with only require and type
        /// set, it returns those two in that order.
        /// </summary>
        public List<SpecialAttributeBase> GetExistingAttributes()
        {
            List<SpecialAttributeBase> ret = new List<SpecialAttributeBase>();

            foreach (SpecialAttributeBase sa in Attributes)
            {
                if (sa != null)
                {
                    ret.Add(sa);
                }
            }

            return ret;
        }

        public static SpecialAttributes Read(XmlNode xn, TermDefinition td)
        {
            SpecialAttributes r = new SpecialAttributes();

            // A null node yields an instance whose fields are all null, not a null result.
            if (xn == null) return r;

            // SelectSingleNode returns null when the child or its name attribute is missing, and
            // that null is passed on to Read.
            r.prohibit = Prohibit.Read(
                xn.SelectSingleNode("term:prohibit/@name" , TermDefinition.Tnm), 
                td
            );
            
            r.require = Require.Read(
                xn.SelectSingleNode("term:require/@name", TermDefinition.Tnm), 
                td);
            
            r.singleOut = SingleOut.Read(
                xn.SelectSingleNode("term:singleOut/@name", TermDefinition.Tnm),
                td);
            
            r.maxOccurs = MaxOccurs.Read(
                xn.SelectSingleNode("term:maxOccurs/@name", TermDefinition.Tnm),
                td);
            
            r.defaultV = DefaultValue.Read(
                xn.SelectSingleNode("term:default/@name", TermDefinition.Tnm),
                td);
            
            r.fixedV = Fixed.Read(
                xn.SelectSingleNode("term:fixed/@name", TermDefinition.Tnm),
                td);

            r.type = Type.Read(
                xn.SelectSingleNode("term:type/@name", TermDefinition.Tnm),
                td);

            return r;
        }
    }
}
