/*
 * Renders a one-row drop-down listing the owning choice item's offsprings, headed by a placeholder
 * entry. The entries are built lazily from the owner and left out of view state, so they are
 * rebuilt on each request. The box hides itself while the owner is in view mode.
 */
using System.Web.UI.WebControls;
using System.Web.UI;
using JALRERIX.Tools.WebControls.MForm.Controls.Items;
using JALRERIX.Tools.WebControls.MForm.Generator;
using JALRERIX.Tools.WebControls.MForm.Resources;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Helper {
	public class ChoiceBox : ListBox {
		#region Fields

		private ChoiceItem owner;  
		
		#endregion


		#region Construnction

		public ChoiceBox(ChoiceItem owner) {
			Owner = owner;
			Initialize();
		}

		#endregion


		#region Properties

		public ChoiceItem Owner {
			get { return owner; }
			private set { owner = value; }
		}

		public override string SelectedValue {
			get {
				return base.SelectedValue;
			}
			// The entries are built before the base setter looks for the matching item, so a value
			// set early still finds its entry.
			set {
				this.EnsureChildControls();
				base.SelectedValue = value;
			}
		}

		public override bool Visible {
			get {
				if (Owner.Mode == FormBuilderMode.View) {
					return false;
				} else {
					return base.Visible;
				}
			}
		}
		
		/// <summary>
		/// CreateChildControls reads this property too; EnsureChildControls ignores the nested call
		/// while creation is in progress.
		/// </summary>
		public override ListItemCollection Items {
			get {
				this.EnsureChildControls();
				return base.Items;
			}	
		}

		#endregion

		
		#region ListBox overrides
		
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			base.AddAttributesToRender(writer);
			// The client handler receives the select element itself.
			writer.AddAttribute("onchange", "ChoiceItem.choose(this);");
		}
		
		protected override void CreateChildControls() {
			Items.Clear();
			// The placeholder's empty value makes SelectedValue empty until an offspring is
			// chosen.
			Items.Add(new ListItem(LanguageResource.Choose, string.Empty));
			foreach (Offspring offspring in Owner.Offsprings) {
				Items.Add(new ListItem(offspring.DisplayName, offspring.Name));
			}
		}
		
		#endregion


		#region Private

		private void Initialize() {
			this.EnableViewState = false;
			this.CssClass = "MForm-Ch";
			this.Rows = 1; //Drop-down
		}

		#endregion
	}

}
