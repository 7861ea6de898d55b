/*
 * Windows Forms tree that shows a FormItem hierarchy with a checkbox per node, letting the user
 * enable or disable items. LoadFormItemTree rebuilds the nodes and a node-to-item dictionary. The
 * check events then copy each node's state into its item's Enabled flag and grey out unchecked
 * branches. The root node cannot be unchecked.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JALRERIX.Tools.WebControls.MForm.Generator;

namespace JALRERIX.Tools.WebControls.MForm.Design
{
	public class FormItemsTree : TreeView
	{
		/// <summary>
		/// Maps each displayed node to its FormItem; it is cleared and refilled on every load.
		/// </summary>
		private Dictionary<TreeNode, FormItem> nodesDictionary = new Dictionary<TreeNode, FormItem>();

		public FormItemsTree()
		{
			InitializeComponent();
			CheckBoxes = true;
			AfterCheck += ModifyFormItem;
			BeforeCheck += CheckIfNotRoot;
		}

		// the required designer variable.
		private IContainer components = null;

		public virtual void LoadFormItemTree(FormItem root)
		{
			nodesDictionary.Clear();
			Nodes.Clear();

			// The root is added first into the emptied collection, so it is Nodes[0], which
			// CheckIfNotRoot relies on.
			TreeNode first = AddNodes(Nodes, root);
			first.ExpandAll();
			first.SelectedImageIndex = -1;
		}

		/// <summary>
		/// Cancels only the unchecking of the root node, so the top item stays enabled.
		/// </summary>
		private void CheckIfNotRoot(object sender, TreeViewCancelEventArgs e)
		{
			if (e.Node == Nodes[0])
			{
				if (e.Node.Checked)
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Unchecking greys the node and its checked descendants; rechecking restores black only
		/// when every ancestor is checked, so a node under a disabled parent stays grey.
		/// </summary>
		private void ModifyFormItem(object sender, TreeViewEventArgs e)
		{
			FormItem formItem = nodesDictionary[e.Node];
			formItem.Enabled = e.Node.Checked;
			if (!formItem.Enabled)
			{
				ChangeColor(e.Node, Color.LightGray);
			}
			else if (AllAncestorsChecked(e.Node))
			{
				ChangeColor(e.Node, Color.Black);
			}
		}

		private bool AllAncestorsChecked(TreeNode node)
		{
			TreeNode parent = node.Parent;
			if (parent == null)
				return true;
			return parent.Checked && AllAncestorsChecked(parent);
		}

		private void ChangeColor(TreeNode node, Color color)
		{
			node.ForeColor = color;
			foreach (TreeNode childNode in node.Nodes)
			{
				// Unchecked children keep their own grey colour, and their subtrees are skipped.
				if (childNode.Checked)
					ChangeColor(childNode, color);
			}
		}

		private TreeNode AddNodes(TreeNodeCollection nodes, FormItem formItem)
		{
			TreeNode node = nodes.Add(formItem.QualifiedName);
			// Each node is registered before it is checked and before its children are added, so
			// lookups in ModifyFormItem find it.
			nodesDictionary[node] = formItem;
			node.Checked = true;
			foreach (FormItem item in formItem.ChildrenItems)
			{
				AddNodes(node.Nodes, item);
			}
			return node;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			// 
			// FormItemsTree
			// 
			ResumeLayout(false);
		}

		#endregion
	}
}
