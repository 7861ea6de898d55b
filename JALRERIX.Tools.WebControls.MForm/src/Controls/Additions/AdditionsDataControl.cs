/*
 * Groups Addition child controls, instantiated from a template or added one at a time, and writes
 * them to the page as a single comma-separated list inside an HTML comment. Callers enumerate the
 * Addition children through the class itself and read the Constraint children through Constraints.
 * Render checks that at least one Addition exists before RenderChildren runs, and RenderChildren
 * depends on that check.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web.UI;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions
{
    public class AdditionsDataControl : Control, IEnumerable<Addition>
    {
        public AdditionsDataControl(ITemplate additionsTemplate)
        {
            // A null template leaves the control with no children, so Render later writes nothing.
            if (null == additionsTemplate) return;
            additionsTemplate.InstantiateIn(this);
        }

        /// <summary>
        /// Filters the child controls lazily, so any child added before the loop finishes is also
        /// seen.
        /// </summary>
        public IEnumerable<Constraint> Constraints
        {
            get
            {
                foreach (Control control in Controls)
                {
                    Constraint constraint = control as Constraint;
                    if (null != constraint)
                        yield return constraint;
                }
            }
        }

        public override bool Visible
        {
            get
            {
                // In the designer the control always reports itself hidden, whatever was set.
                return (!DesignMode && base.Visible);
            }
            set
            {
                base.Visible = value;
            }
        }


        #region IEnumerable<Addition> Members
        /// <summary>
        /// Copies the Addition children into a new list first, so the caller enumerates a snapshot
        /// rather than the live Controls collection.
        /// </summary>
        public IEnumerator<Addition> GetEnumerator()
        {
            List<Addition> additions = new List<Addition>();
            foreach (Control control in Controls)
            {
                Addition addition = control as Addition;
                if (null != addition)
                {
                    additions.Add(addition);
                }
            }
            return additions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        public void Add(Addition addition)
        {
            Controls.Add(addition);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // If there is no Addition, do not render anything
            if (Enumerable.Count(this) == 0) return;
            // otherwise render the Description as JSON
            writer.Write("<!--[");
            // The base call reaches RenderChildren, which writes the list between the two markers.
            base.Render(writer);
            writer.Write("]-->");
        }

        protected override void RenderChildren(HtmlTextWriter writer)
        {
            // Last writing is called without seperator object
            Addition[] additions = this.ToArray();
            for (int i = 0; i < additions.Length -1 ; i++)
			{
                additions[i].RenderControl(writer);
                writer.Write(",");
			}
            // This would index -1 if the list were empty, which is why Render returns early when
            // there are no additions.
            additions[additions.Length - 1].RenderControl(writer);
        }
    }
}
