/*
 * Makes a branch build each of its offspring items as a BranchItem tied back to this branch.
 */
using System.Web.UI.WebControls;
using JALRERIX.Tools.WebControls.MForm.Controls.Items;
using JALRERIX.Tools.WebControls.MForm.Controls.Helper;
using System.Web.UI;

namespace JALRERIX.Tools.WebControls.MForm.Controls
{
	[ToolboxData("<{0}:Branch runat=\"server\" ></{0}:Branch>")]
	public class Branch : OffspringsOwner
	{
        /// <summary>
        /// The base class calls this once per index, so returning another item type changes every
        /// child the branch builds.
        /// </summary>
        protected override OffspringItem CreateItem(int index)
        {
            return new BranchItem(this, index);
        }
	}

}
