/*
 * Renders a button that adds another occurrence of an Offspring owner on the client side. Its
 * client ID, caption, visibility and name attribute all come from the owner. When no script is
 * set, a click calls MBasis.add with the name attribute of the button's parent element and cancels
 * the postback. The button is shown only when the owner is not in View mode, has a variable number
 * of occurrences, and is itself visible.
 */
using JALRERIX.Tools.WebControls.MForm.Generator;
using System.Web.UI;
using System.Web.UI.WebControls;
using JALRERIX.Tools.WebControls.MForm.Resources;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Helper
{
    public class AddButton : Button
    {

        private const string AddSuffix = "Add";
        private ButtonActionType mActionType;
        private Offspring mOwner;

        public AddButton(Offspring owner)
        {
            // Owner must be set here, because ClientID, Text, Visible and the rendered attributes
            // all read it and would fail on a null owner.
            Owner = owner;
            AppendDefaultCssClass();
        }

        public Offspring Owner
        {
            get { return mOwner; }
            private set { mOwner = value; }
        }

        public string ActionText
        {
            get { return LanguageResource.ResourceManager.GetString(ActionType.ToString()); }
        }

        public ButtonActionType ActionType
        {
            get { return mActionType; }
            set { mActionType = value; }
        }

        public override string ClientID
        {
            // Always ends in "__Add", so a base ID of "x" from the owner gives "x__Add".
            get { return Owner.CreateClientID(1) + "__" + AddSuffix; }
        }

        public override string OnClientClick
        {
            get
            {
                // default implementation
                if (string.IsNullOrEmpty(base.OnClientClick))
                    return "MBasis.add(this.parentNode.getAttribute('name')); return false;";
                // otherwise
                return base.OnClientClick;
            }
            set
            {
                base.OnClientClick = value;
            }
        }

        public new string Text
        {
            get
            {
                // default implementation
                if (string.IsNullOrEmpty(base.Text))
                    return ActionText + " " + Owner.DisplayName;
                // otherwise
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        public override bool Visible
        {
            get
            {
                if (Owner.Mode == FormBuilderMode.View)
                    return false;
                if (!Owner.HasVariableOccurs)
                    return false;
                if (!Owner.Visible)
                    return false;
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            // The base renders its own text, which the hiding Text does not reach: hand it the
            // caption.
            base.Text = Text;
            base.AddAttributesToRender(writer);
            // Joins the parent item's client ID and the owner's name with "/", for example
            // "p/item".
            writer.AddAttribute("name", Owner.ParentItem.ClientID + "/" + Owner.Name);
        }


        private void AppendDefaultCssClass()
        {
            // The class is applied at construction, so a CssClass assigned later replaces it.
            CssClass = AddSuffix;
        }

    }
}
