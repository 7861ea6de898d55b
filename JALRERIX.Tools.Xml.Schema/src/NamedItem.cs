/*
 * Represents a visited schema item that has a name, and sends edits through a referencing parent
 * when there is one. When the parent is a RefItem, removal and required/optional changes act on
 * that parent rather than on this item. Otherwise the base VisitedItem behavior runs. Name lookup
 * goes through the item's schema helper.
 */
using System;
using System.Xml.Schema;
using JALRERIX.Tools.Xml.Schema.Helper;

namespace JALRERIX.Tools.Xml.Schema
{
    public class NamedItem : VisitedItem
    {
        public NamedItem(Visited parent, XmlSchemaObject xso, SchemaTraverser traverser)
            : base(parent, xso, traverser)
        {
        }

        public string GetName()
        {
            return SchemaHelper.GetName();
        }

        public String GetImageKey()
        {                        
            // Attributes and groups have their own key, and every other object, elements included,
            // falls back to "element".
            if (schemaObject is XmlSchemaAttribute)
            {
                return "attribute";
            }
            else if (schemaObject is XmlSchemaGroup)
            {
                return "group";
            }
            else
                return "element";
        }

        public virtual VisitedItem GetRefOrSelf()
        {
            // Returns the referencing parent when one exists, so callers edit the reference
            // instead of the declaration it points to.
            if(parent is RefItem)
                return (RefItem)parent;
            return this;
        }

        public override void RemoveSchemaObject()
        {
            if (parent is RefItem)
            {
                GetRefOrSelf().RemoveSchemaObject();
            }
            else
            {
                base.RemoveSchemaObject();
            }
        }

        public override void SetRequired()
        {
            // With a null parent this method changes nothing, so an item without a parent is never
            // marked required; SetOptional below behaves the same way.
            if (parent == null) return;
            if (parent is RefItem)
            {
                GetRefOrSelf().SetRequired();
            }
            else
            {
                base.SetRequired();
            }
        }

        public override void SetOptional()
        {
            if (parent == null) return;
            if (parent is RefItem)
            {
                GetRefOrSelf().SetOptional();
            }
            else
            {
                base.SetOptional();
            }
        }
    }
}
