/*
 * Event data holding one item template, which handlers can read or set.
 */
using System;

namespace JALRERIX.Tools.WebControls.MForm.Generator.Templates {
	public class ItemTemplateCreationEventArgs : EventArgs {
		public ItemTemplate ItemTemplate { get; set; }
	}

}
