/*
 * Types the test pages use. Person and Address map a person element with a name and repeated
 * address/city elements for XmlSerializer. RecordingModifier logs the lifecycle callbacks of a
 * leaf and its items and renders that log into each item. NotEmptyConstraint rejects an item whose
 * leaf value is null or empty.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Xml.Serialization;
using JALRERIX.Tools.WebControls.MForm.Controls;
using JALRERIX.Tools.WebControls.MForm.Controls.Items;
using JALRERIX.Tools.WebControls.MForm.Controls.Modifiers;

namespace MForm.Tests.Pages
{
    [XmlRoot("person")]
    public class Person
    {
        public Person()
        {
            Addresses = new List<Address>();
        }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("address")]
        public List<Address> Addresses { get; set; }
    }

    public class Address
    {
        [XmlElement("city")]
        public string City { get; set; }
    }

    /// <summary>
    /// Writes into each entry of its leaf the events it received.
    /// </summary>
    public class RecordingModifier : LeafModifier
    {
        /// <summary>
        /// One list per modifier instance, shared by the basis and every item, so an item's log
        /// holds every event recorded so far, including those of earlier items.
        /// </summary>
        private readonly List<string> events = new List<string>();

        protected override void OnBasisInit(Leaf offspring, EventArgs e) { events.Add("basis-init"); }
        protected override void OnBasisLoad(Leaf offspring, EventArgs e) { events.Add("basis-load"); }
        protected override void OnBasisPreRender(Leaf offspring, EventArgs e) { events.Add("basis-prerender"); }
        protected override void OnItemInit(LeafItem offspringItem, EventArgs e) { events.Add("item-init"); }
        protected override void OnItemLoad(LeafItem offspringItem, EventArgs e) { events.Add("item-load"); }

        protected override void OnItemPreRender(LeafItem offspringItem, EventArgs e)
        {
            events.Add("item-prerender");
            // Joins the log with commas; if only init and prerender had run, it would render
            // basis-init,item-init,item-prerender.
            offspringItem.Controls.Add(new LiteralControl("<i class=\"events\">" + string.Join(",", events) + "</i>"));
        }
    }
}

namespace MForm.Tests.Pages
{
    using JALRERIX.Tools.WebControls.MForm.Controls.Additions;

    /// <summary>
    /// Fails when the value of its leaf is empty.
    /// </summary>
    public class NotEmptyConstraint : Constraint
    {
        public override bool IsValid(OffspringItem item)
        {
            // The cast requires the constraint to sit on a leaf; any other item throws
            // InvalidCastException.
            return !string.IsNullOrEmpty(((LeafItem)item).DataTypeValue);
        }
    }
}
