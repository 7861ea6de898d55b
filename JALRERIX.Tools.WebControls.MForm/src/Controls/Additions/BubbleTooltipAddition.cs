/*
 * In edit mode, puts a BubbleTooltip helper first in the owning leaf item's
 * AfterValueHandlerHolder, ahead of anything already there; in other modes the addition adds no
 * controls.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using JALRERIX.Tools.WebControls.MForm.Generator;

using AjaxControlToolkit;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions {
  [ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Additions.BubbleTooltipAddition.js")]
  [ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.Iframe.js")]
  [ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.FieldConstraints.js")]
  public class BubbleTooltipAddition : Addition {

    protected override void CreateChildControls() {
      base.CreateChildControls();
      // If Owner is not a LeafItem, the as-cast gives null and the AddAt call throws.
      if (this.Owner.Mode.Equals(FormBuilderMode.Edit)) {
        (this.Owner as JALRERIX.Tools.WebControls.MForm.Controls.Items.LeafItem).AfterValueHandlerHolder.Controls.AddAt(
          0, new JALRERIX.Tools.WebControls.MForm.Controls.Helper.BubbleTooltip()
        );
      }
    }

  }
}
