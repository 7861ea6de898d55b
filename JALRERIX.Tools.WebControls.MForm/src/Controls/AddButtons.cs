/*
 * Renders a div whose settings (CountEmptyContainers and Depth) are handed to the client component
 * JALRERIX.AddButtons. In prerender the control registers itself with the page's ScriptManager,
 * which later calls GetScriptDescriptors to write those settings as client properties. The client
 * script files are named by the ClientScriptResource attributes. Without a ScriptManager nothing
 * is registered, so no client component is created.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;

using JALRERIX.Tools.WebControls.MForm.ScriptReferences;

namespace JALRERIX.Tools.WebControls.MForm.Controls {
  [ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.AddButtons.js")]
  [ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Resources.js.jquery.jquery.js")]
  public class AddButtons : WebControl, IScriptControl {

    /// <summary>
    /// Sets the same values as the DefaultValue attributes, so a fresh instance counts as unchanged
    /// at design time.
    /// </summary>
    public AddButtons() {
      this.Depth = 2;
      this.CountEmptyContainers = true;
    }

    private bool countEmptyContainers;
    [System.ComponentModel.DefaultValue(true)]
    public bool CountEmptyContainers {
      get { return countEmptyContainers; }
      set { countEmptyContainers = value; }
    }

    private int depth;
    [System.ComponentModel.DefaultValue(2)]
    public int Depth {
      get { return depth; }
      set { depth = value; }
    }

    protected override HtmlTextWriterTag TagKey {
      get { return HtmlTextWriterTag.Div; }
    }

    #region IScriptControl Members

    public IEnumerable<ScriptDescriptor> GetScriptDescriptors() {
      ScriptControlDescriptor descriptor = new ScriptControlDescriptor(
        "JALRERIX.AddButtons", this.ClientID
      );
      // Client property names are camelCase and must match the JALRERIX.AddButtons client
      // component.
      descriptor.AddProperty("countEmptyContainers", this.CountEmptyContainers);
      descriptor.AddProperty("depth", this.Depth);

      yield return descriptor;
    }

    public IEnumerable<ScriptReference> GetScriptReferences() {
      // Returns no references; the script files come from the ClientScriptResource attributes on
      // the class.
      return null;
    }
    #endregion

    protected override void OnPreRender(EventArgs e) {
      base.OnPreRender(e);

      ScriptManager sManager = ScriptManager.GetCurrent(this.Page);
      // A page without a ScriptManager gets a plain div with no client behavior and no error.
      if (sManager == null) return;

      // The control is registered before its descriptors, since ScriptManager expects a script
      // control to be registered first.
      sManager.RegisterScriptControl<AddButtons>(this);
      sManager.RegisterScriptDescriptors(this);
      ScriptIncluder.IncludeResources(this);
    }

  }
}
