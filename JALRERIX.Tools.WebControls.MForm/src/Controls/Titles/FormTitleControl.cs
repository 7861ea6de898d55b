/*
 * Title control for a form item. It shows its own text or falls back to the owner's display name,
 * and it holds a minimize button that starts hidden. An owned title also gets a removal button and
 * registers a title addition with its owner before rendering.
 */
namespace JALRERIX.Tools.WebControls.MForm.Controls.Titles
{
  using System.ComponentModel;
  using global::JALRERIX.Tools.WebControls.MForm.Controls.Helper;
  using global::JALRERIX.Tools.WebControls.MForm.Controls.Items;
  using global::JALRERIX.Tools.WebControls.MForm.Controls.Additions;

  [DesignTimeVisible(false)]
  public class FormTitleControl : TitleControl
  {
    readonly MinimizeButton minimizeButton;

	readonly OffspringItem owner;

    public FormTitleControl()
	{
		// Every title has the minimize button, but it stays hidden until a caller shows it through
		// the MinimizeButton property.
		this.minimizeButton = new MinimizeButton() { Visible = false };
	}

	public FormTitleControl(OffspringItem owner) : this()
	{
		this.owner = owner;
	}

    public MinimizeButton MinimizeButton
    {
      get { return minimizeButton; }
    }

    public override string Text
    {
      get
      {
        // Falls back to the owner's display name; a title created through the parameterless
        // constructor has no owner and shows only its own text.
        return base.Text ?? owner?.DisplayName;
      }
    }

    protected override void CreateChildControls()
    {
      base.CreateChildControls();
      this.Controls.Add(MinimizeButton);
      if (this.owner != null)
        this.Controls.Add(new RemovalButton(this.owner));
    }

	protected override void OnPreRender(System.EventArgs e)
	{
		base.OnPreRender(e);
		if (this.owner != null)
			this.owner.Additions.Add(new TitleAddition());
	}
  }
}
