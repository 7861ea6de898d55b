namespace JALRERIX.Tools.WebControls.MForm.ScriptReferences
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Web.UI;
	using AjaxControlToolkit;

	/// <summary>
	/// Adds the scripts named by a control's ClientScriptResource attributes to the page's
	/// ScriptManager, once per page, after the client framework and with jQuery first.
	/// </summary>
	public static class ScriptIncluder
	{
		private const string JQueryResource = "JALRERIX.Tools.WebControls.MForm.Resources.js.jquery.jquery.js";

		public static void IncludeResources(Control control)
		{
			var manager = control.Page == null ? null : ScriptManager.GetCurrent(control.Page);
			if (manager == null) return;

			Include(manager, new ClientScriptResourceAttribute(typeof(ScriptIncluder).Assembly.GetName().Name, JQueryResource));
			foreach (ClientScriptResourceAttribute attribute in GetAttributes(control.GetType()))
			{
				Include(manager, attribute);
			}
		}

		/// <summary>
		/// Base types come first, so a client type is defined before the types deriving from it.
		/// </summary>
		private static IEnumerable<ClientScriptResourceAttribute> GetAttributes(Type type)
		{
			var types = new List<Type>();
			for (; type != null; type = type.BaseType) types.Insert(0, type);
			return types.SelectMany(t => t.GetCustomAttributes(typeof(ClientScriptResourceAttribute), false).Cast<ClientScriptResourceAttribute>());
		}

		private static void Include(ScriptManager manager, ClientScriptResourceAttribute attribute)
		{
			if (manager.Scripts.Any(script => script.Name == attribute.ResourcePath && script.Assembly == attribute.ComponentType)) return;
			manager.Scripts.Add(new ScriptReference(attribute.ResourcePath, attribute.ComponentType));
		}
	}
}
