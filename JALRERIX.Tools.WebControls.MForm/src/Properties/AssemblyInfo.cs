using System.Web.UI;

// The embedded client scripts, served through the ScriptManager.
[assembly: WebResource("JALRERIX.Tools.WebControls.MForm.Resources.js.jquery.jquery.js", "text/javascript")]
[assembly: WebResource("JALRERIX.Tools.WebControls.MForm.Controls.Root.js", "text/javascript")]
[assembly: WebResource("JALRERIX.Tools.WebControls.MForm.Controls.AddButtons.js", "text/javascript")]
[assembly: WebResource("JALRERIX.Tools.WebControls.MForm.Controls.Additions.Addition.js", "text/javascript")]
[assembly: WebResource("JALRERIX.Tools.WebControls.MForm.Controls.Additions.Descriptor.js", "text/javascript")]
[assembly: WebResource("JALRERIX.Tools.WebControls.MForm.Controls.Additions.DescriptionInfo.js", "text/javascript")]
[assembly: WebResource("JALRERIX.Tools.WebControls.MForm.Controls.Additions.TitleAddition.js", "text/javascript")]
[assembly: WebResource("JALRERIX.Tools.WebControls.MForm.Controls.Additions.DataTypeConstraint.js", "text/javascript")]
[assembly: WebResource("JALRERIX.Tools.WebControls.MForm.Controls.ValueHandlers.TextBoxValueHandler.js", "text/javascript")]
[assembly: WebResource("JALRERIX.Tools.WebControls.MForm.Controls.ValueHandlers.LabelValueHandler.js", "text/javascript")]
[assembly: WebResource("JALRERIX.Tools.WebControls.MForm.Controls.Validators.RootValidator.js", "text/javascript")]
