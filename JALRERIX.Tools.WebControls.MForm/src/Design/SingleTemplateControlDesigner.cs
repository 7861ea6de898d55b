/*
 * Design-time base for composite controls that expose one template property, showing it as a
 * single editable region in the designer. Subclasses supply the template and its property name.
 * GetDesignTimeHtml registers a region bound to that property's descriptor and returns a bordered
 * table whose cell carries the region attribute with index 0. The designer reads the region's
 * content by persisting its template to markup. It writes edited markup back by parsing it into a
 * template and assigning it through the property descriptor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;

namespace JALRERIX.Tools.WebControls.MForm.Design
{
	public abstract class SingleTemplateControlDesigner : CompositeControlDesigner
	{
		protected abstract ITemplate CurrentTemplate { get; }
		protected abstract string TemplatePropertyName { get; }

		protected virtual string EditableRegionDescription
		{
			get { return TemplatePropertyName; }
		}

		protected virtual string TemplateDefinitionName
		{
			get { return TemplatePropertyName; }
		}

		protected virtual string ContentAttributes
		{
			get
			{
				// Setting the designer region attribute to 0 links this cell to the single region
				// added in GetDesignTimeHtml.
				return string.Format(CultureInfo.InvariantCulture,
				                     " nowrap style=\"border-top:1px solid #CCCCCC;padding: 3px; vertical-align:top; height: 100%\" {0}=\"0\"",
				                     DesignerRegion.DesignerRegionAttributeName);
			}
		}

		protected virtual string Content
		{
			get { return String.Empty; }
		}

		protected virtual string ContainerDesignTimeHtml
		{
			get
			{
				string content = String.Empty;
				// ContentAttributes is non-empty by default, so the row is emitted even when
				// Content is empty, unless a subclass makes both empty.
				if (!String.IsNullOrEmpty(Content) || !String.IsNullOrEmpty(ContentAttributes))
				{
					content = string.Format(CultureInfo.InvariantCulture, "<tr><td {1}>{0}</td></tr>", Content, ContentAttributes);
				}

				return string.Format(CultureInfo.InvariantCulture,
				                     "<table style=\"border:1px solid #CCCCCC;\" width=\"100%\" cellspacing=\"3\" cellpadding=\"3\">{0}{1}{2}</table>",
				                     ContainerDesignTimeHtmlContentBeginning, content, ContainerDesignTimeHtmlContentEnding);
			}
		}

		protected virtual string ContainerDesignTimeHtmlContentEnding
		{
			get { return String.Empty; }
		}

		protected virtual string ContainerDesignTimeHtmlContentBeginning
		{
			get { return String.Empty; }
		}

		private PropertyDescriptor CurrentTemplateDescriptor
		{
			// Looks up the template property by name on the designed component; the result is null
			// when no property has that name.
			get { return TypeDescriptor.GetProperties(Component)[TemplatePropertyName]; }
		}

		private TemplateDefinition TemplateDefinition
		{
			get { return new TemplateDefinition(this, TemplateDefinitionName, Component, TemplatePropertyName); }
		}

		public override string GetDesignTimeHtml(DesignerRegionCollection regions)
		{
			// With no region collection, it falls back to the base design-time HTML.
			if (regions != null)
			{
				EditableDesignerRegion region = new SingleTemplateControlDesignerRegion(Component, CurrentTemplate, CurrentTemplateDescriptor,
				                                                                        TemplateDefinition);
				region.Description = EditableRegionDescription;
				regions.Add(region);

				return (ContainerDesignTimeHtml);
			}
			return base.GetDesignTimeHtml(regions);
		}

		public override string GetEditableDesignerRegionContent(EditableDesignerRegion region)
		{
			SingleTemplateControlDesignerRegion templateRegion = region as SingleTemplateControlDesignerRegion;
			if (templateRegion != null)
			{
				ITemplate template = templateRegion.Template;
				if (template != null)
				{
					// Needs a sited component; the designer host service is used to persist the
					// template back to markup.
					IDesignerHost designerHost = (IDesignerHost) Component.Site.GetService(typeof (IDesignerHost));
					return (ControlPersister.PersistTemplate(template, designerHost));
				}
			}

			return base.GetEditableDesignerRegionContent(region);
		}

		public override void SetEditableDesignerRegionContent(EditableDesignerRegion region, string content)
		{
			SingleTemplateControlDesignerRegion templateRegion = region as SingleTemplateControlDesignerRegion;

			if (templateRegion != null)
			{
				IDesignerHost designerHost = (IDesignerHost) Component.Site.GetService(typeof (IDesignerHost));

				ITemplate template = ControlParser.ParseTemplate(designerHost, content);

				templateRegion.PropertyDescriptor.SetValue(templateRegion.Component, template);

				templateRegion.Template = template;
			}
		}
	}
}
