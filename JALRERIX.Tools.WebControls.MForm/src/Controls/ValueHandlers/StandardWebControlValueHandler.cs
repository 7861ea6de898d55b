/*
 * Wraps one web control, created on first access and added as a child. The value is read and
 * written through the control's ITextControl text. The containing item's mode decides at render
 * time whether the control itself is rendered or, in View mode, only its encoded text. The css
 * class is rebuilt from PrepareCssClass on each render, so subclasses extend the class list there.
 */
namespace JALRERIX.Tools.WebControls.MForm.Controls.ValueHandlers
{
	using System;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using JALRERIX.Tools.WebControls.MForm.Controls.Helper;
	using JALRERIX.Tools.WebControls.MForm.Controls.Items;
	using JALRERIX.Tools.WebControls.MForm.Generator;
	using JALRERIX.Tools.WebControls.MForm.ScriptReferences;

	/// <summary>
	/// A value handler wrapping one web control; in View mode it shows
	/// <see cref="DefaultViewModeControlValue"/> as text instead of the control.
	/// </summary>
	[ParseChildren(true)]
	public abstract class StandardWebControlValueHandler<T> : ValueHandler where T : WebControl, new()
	{
		private T control;

		public T Control
		{
			get
			{
				if (control == null)
				{
					control = new T();
				}
				return control;
			}
			// Set this before child controls are created, or the control already added stays in
			// Controls.
			set { control = value; }
		}

		/// <summary>
		/// Gets or sets the text of the wrapped control.
		/// </summary>
		public override string Value
		{
			// The direct cast throws InvalidCastException when T does not implement ITextControl.
			get { return ((ITextControl)Control).Text; }
			set { ((ITextControl)Control).Text = value; }
		}

		protected virtual string DefaultViewModeControlValue
		{
			get { return Value; }
		}

		protected FormBuilderMode Mode
		{
			get
			{
				var item = OffspringItem.Containing(this);
				// Outside any item the handler renders as in Edit mode.
				return item == null ? FormBuilderMode.Edit : item.Mode;
			}
		}

		protected virtual CssClasses PrepareCssClass()
		{
			var cssClasses = new CssClasses();
			cssClasses.Add("MForm-Value");
			return cssClasses;
		}

		protected override void CreateChildControls()
		{
			Controls.Add(Control);
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			ScriptIncluder.IncludeResources(this);
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			// Assigned here so each render uses the current PrepareCssClass result.
			CssClass = PrepareCssClass().ToString();
			base.AddAttributesToRender(writer);
		}

		protected override void RenderChildren(HtmlTextWriter writer)
		{
			foreach (Control child in Controls)
			{
				if (child == Control && Mode == FormBuilderMode.View)
				{
					writer.WriteEncodedText(DefaultViewModeControlValue ?? string.Empty);
				}
				else
				{
					child.RenderControl(writer);
				}
			}
		}
	}
}
