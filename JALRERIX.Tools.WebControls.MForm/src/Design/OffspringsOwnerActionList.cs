/*
 * Action list for the designer of an OffspringsOwner control. It reuses the OffspringActionList
 * behaviour and changes only whether editing is offered.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI.WebControls;

using JALRERIX.Tools.WebControls.MForm.Controls;

#endregion

namespace JALRERIX.Tools.WebControls.MForm.Design {
	internal class OffspringsOwnerActionList : OffspringActionList {

		#region Constructors

		#region OffspringsOwnerActionList

		public OffspringsOwnerActionList (OffspringsOwnerDesigner designer, OffspringsOwner offspring) : base (designer, offspring) { }

		#endregion
		
		#endregion
		#region Properties

		#region Editable

		protected override Boolean Editable {
			// Editability is read from the designer cast to OffspringsOwnerDesigner, so that
			// designer's own setting decides it.
			get { return (Designer as OffspringsOwnerDesigner).Editable; }
		}

		#endregion
		
		#endregion

	}
	
}
