/*
 * Adds optional Left and Right lengths to the standard Web Forms style, stored in view state under
 * the keys "Left" and "Right". Both are emitted as CSS "left" and "right" declarations. This
 * happens on both style paths: attributes written straight to the HtmlTextWriter, and entries
 * added to a CssStyleCollection.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Helper
{
  public class FormStyle : Style
  {
    [DefaultValue(typeof(Unit), ""), NotifyParentProperty(true), Category("Layout")]
    public Unit Left
    {
      get
      {
        // Unit.Empty is passed as the default, so an unset Left reads as empty and is skipped when
        // rendering.
        return ViewStateHelper.GetValue<Unit>(ViewState, "Left", Unit.Empty);
      }
      set
      {
        // Only negative numbers are rejected, such as -5px. Unit.Empty has Value 0, so it passes
        // and clears the output.
        if (value.Value < 0.0)
          throw new ArgumentOutOfRangeException("value", "Invalid Left");
        ViewState["Left"] = value;
      }
    }

    [DefaultValue(typeof(Unit), ""), Category("Layout"), NotifyParentProperty(true)]
    public Unit Right
    {
      get
      {
        return ViewStateHelper.GetValue<Unit>(ViewState, "Right", Unit.Empty);
      }
      set
      {
        if (value.Value < 0.0)
          throw new ArgumentOutOfRangeException("value", "Invalid Right");
        ViewState["Right"] = value;
      }
    }

    public override void AddAttributesToRender(HtmlTextWriter writer, WebControl owner)
    {
      base.AddAttributesToRender(writer, owner);
      // Empty units are skipped so no blank declaration is written; Right is added before Left.
      if (!Right.IsEmpty)
        writer.AddStyleAttribute("right", Right.ToString());
      if (Left.IsEmpty)
        return;
      writer.AddStyleAttribute("left", Left.ToString());
    }

    protected override void FillStyleAttributes(CssStyleCollection attributes, IUrlResolutionService urlResolver)
    {
      // Mirrors AddAttributesToRender for the CssStyleCollection path, so both render routes give
      // the same declarations.
      base.FillStyleAttributes(attributes, urlResolver);
      if (!Right.IsEmpty)
        attributes.Add("right", Right.ToString());
      if (Left.IsEmpty)
        return;
      attributes.Add("left", Left.ToString());
    }
  }
}
