/*
 * Shows the controls of the active designer as a tree that follows their nesting, and keeps tree
 * and designer in step in both directions. When the base tool window reports a new designer host,
 * UpdateDesigner moves the component change events to it, clears the tree and rebuilds it from the
 * root component. After that, ControlAdded and ControlRemoved handlers on each control, plus
 * rename events, keep the tree current. Selecting a node selects its control in the designer and
 * the reverse, and editing a label renames the control through its Name property. Each node's Tag
 * holds its control, and that is how nodes are looked up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using ZENVAREL.Shell;

namespace InterfaceDesigner
{
	public class frmOutline : frmToolWindow
	{
		/// <summary>
		/// Passed to the base tool window as this window's id.
		/// </summary>
		public const string Id = "ZENVAREL.Outline";
		private IComponentChangeService m_ChangeService;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView tvOutline;
		private System.Windows.Forms.ContextMenuStrip cmsOutline;
		private System.Windows.Forms.ToolStripMenuItem mnuCopyName;

		internal frmOutline(Host.HostSurfaceManager DesignSurfaceManager)
			: base(Id, DesignSurfaceManager)
		{
			InitializeComponent();
			RegisterServices();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing)
			{
				// Clears the tree, which also detaches the ControlAdded and ControlRemoved
				// handlers from each control still shown in it.
				RemoveNodeAndChildren();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOutline));
			this.tvOutline = new System.Windows.Forms.TreeView();
			this.cmsOutline = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuCopyName = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsOutline.SuspendLayout();
			this.SuspendLayout();
			// 
			// tvOutline
			// 
			this.tvOutline.ContextMenuStrip = this.cmsOutline;
			this.tvOutline.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvOutline.FullRowSelect = true;
			this.tvOutline.HideSelection = false;
			this.tvOutline.LabelEdit = true;
			this.tvOutline.Location = new System.Drawing.Point(0, 0);
			this.tvOutline.Name = "tvOutline";
			this.tvOutline.Size = new System.Drawing.Size(284, 262);
			this.tvOutline.TabIndex = 0;
			this.tvOutline.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvOutline_BeforeLabelEdit);
			this.tvOutline.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvOutline_AfterLabelEdit);
			this.tvOutline.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvOutline_AfterSelect);
			// 
			// cmsOutline
			// 
			this.cmsOutline.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuCopyName});
			this.cmsOutline.Name = "cmsOutline";
			this.cmsOutline.Size = new System.Drawing.Size(136, 26);
			this.cmsOutline.Opening += new System.ComponentModel.CancelEventHandler(this.cmsOutline_Opening);
			// 
			// mnuCopyName
			// 
			this.mnuCopyName.Name = "mnuCopyName";
			this.mnuCopyName.Size = new System.Drawing.Size(135, 22);
			this.mnuCopyName.Text = "Copy name";
			this.mnuCopyName.Click += new System.EventHandler(this.mnuCopyName_Click);
			// 
			// frmOutline
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Controls.Add(this.tvOutline);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "frmOutline";
			this.Text = "Outline";
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmOutline_KeyUp);
			this.cmsOutline.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void UpdateDesigner(IDesignerHost DesignHost)
		{
			base.UpdateDesigner(DesignHost);

			// Handlers on the previous change service are removed before the new ones are
			// attached, so switching designers never subscribes twice.
			if (m_ChangeService != null)
			{
				m_ChangeService.ComponentRemoving -= ChangeService_ComponentRemoving;
				m_ChangeService.ComponentRename -= ChangeService_ComponentRename;
				m_ChangeService.ComponentAdded -= ChangeService_ComponentAdded;

				m_ChangeService = null;
			}
			m_ChangeService = (DesignHost != null ? DesignHost.GetService<IComponentChangeService>() : null);
			if (m_ChangeService !=null )
			{
				m_ChangeService.ComponentRemoving += ChangeService_ComponentRemoving;
				m_ChangeService.ComponentRename += ChangeService_ComponentRename;
				m_ChangeService.ComponentAdded += ChangeService_ComponentAdded;

			}

			// The tree is always cleared. A null host leaves it empty.
			RemoveNodeAndChildren();

			if (DesignHost != null)
				AddControls(DesignHost);
		}

		/// <summary>
		/// If the primary selection is not a control, or has no node, FindNode returns null and the
		/// tree selection is cleared.
		/// </summary>
		protected override void UpdateSelection(ISelectionService SelectionService)
		{
			if (SelectionService!=null)
			{
				var cSelected = SelectionService.PrimarySelection as Control;
				var n = FindNode(cSelected);
				tvOutline.SelectedNode = n;
			}
			else
				tvOutline.SelectedNode = null;
		}

		/// <summary>
		/// Hooks every control in the container first, then builds the tree from the root.
		/// BeginUpdate and EndUpdate batch the redraws.
		/// </summary>
		private void AddControls(IDesignerHost ActiveDesigner)
		{
			if (ActiveDesigner != null)
			{
				tvOutline.BeginUpdate();
				foreach (Object o in ActiveDesigner.Container.Components)
				{
					var c = o as Control;
					if (c!=null)
						AttachEvents(c);

				}
				var cBase = ActiveDesigner.RootComponent as Control;
				if (cBase!=null)
				{
					var baseNode = AddNode(tvOutline.Nodes, cBase);
					AddChildControls(cBase, baseNode.Nodes, ActiveDesigner);
				}
				tvOutline.EndUpdate();
			}
		}
		/// <summary>
		/// A SplitContainer always gets two child nodes, Panel1 and Panel2, each holding its own
		/// children. For any other control, only children sited in this designer's container get
		/// nodes, so inner controls outside the design are left out.
		/// </summary>
		private void AddChildControls(Control c, TreeNodeCollection tncParent, IDesignerHost ActiveDesigner)
		{
			if (c is SplitContainer)
			{
				var sc = c as SplitContainer;
				var n1 = AddChildNode(tncParent, sc.Panel1);
				var n2 = AddChildNode(tncParent, sc.Panel2);

				if (sc.Panel1.Controls.Count > 0)
					AddChildControls(sc.Panel1, n1.Nodes, ActiveDesigner);
				if (sc.Panel2.Controls.Count > 0)
					AddChildControls(sc.Panel2, n2.Nodes, ActiveDesigner);
			}
			else
			{
				foreach (Control cChild in c.Controls)
				{
					if (cChild.Site != null && cChild.Site.Container == ActiveDesigner.Container)
					{
						var n = AddChildNode(tncParent, cChild);
						if (cChild.Controls.Count > 0)
							AddChildControls(cChild, n.Nodes, ActiveDesigner);
					}
				}
			}
		}
		/// <summary>
		/// The label comes from Site.Name, so cNew must be sited. The parent is expanded so the new
		/// node is visible.
		/// </summary>
		private TreeNode AddNode(TreeNodeCollection tncParent, Control cNew)
		{
			var n = tncParent.Add(cNew.Site.Name);
			n.Tag = cNew;
			if (n.Parent!=null && !n.Parent.IsExpanded)
				n.Parent.Expand();
			return n;
		}
		/// <summary>
		/// Reuses an existing node for the same control and moves it under tncParent when it sits
		/// elsewhere. Otherwise it creates a new node.
		/// </summary>
		private TreeNode AddChildNode(TreeNodeCollection tncParent, Control cChild)
		{
			var n = FindNode(cChild);

			if (n != null)
			{
				// For a top-level node, n.Parent?.Nodes is null, which never equals tncParent, so
				// that node is moved as well.
				if (n.Parent?.Nodes != tncParent)
				{
					// Move the control to the new parent
					// This is necessary because controls like a SplitPanel may not have been parented yet
					// when ControlAdded is fired
					n.Remove();
					tncParent.Add(n);
				}
			}
			else
				n=AddNode(tncParent,cChild);
			return n;
		}

		private void AttachEvents(Control Control)
		{
			Control.ControlAdded += Control_ControlAdded;
			Control.ControlRemoved += Control_ControlRemoved;
		}
		private void DetachEvents(Control Control)
		{
			Control.ControlAdded -= Control_ControlAdded;
			Control.ControlRemoved -= Control_ControlRemoved;
		}
		/// <summary>
		/// The new node goes under the parent's node, or at the tree root if the parent has no node
		/// yet. The same reuse-or-move rule as AddChildNode applies. It then recurses to pick up
		/// any children that arrived with the control.
		/// </summary>
		private void Control_ControlAdded(object sender, ControlEventArgs e)
		{
			var cParent = sender as Control;
			if (cParent != null)
			{ 
				var nParent=FindNode(cParent) ?. Nodes ?? tvOutline.Nodes;
				var cChild = e.Control;
				if (cChild.Site != null && CurrentDesignerHost != null && cChild.Site.Container == CurrentDesignerHost.Container)
				{
					var n = FindNode(cChild);
					if (n != null)
					{
						if (n.Parent?.Nodes != nParent)
						{
							// Move the control to the new parent
							// This is necessary because controls like a SplitPanel may not have been parented yet
							// when ControlAdded is fired
							n.Remove();
							nParent.Add(n);
						}
					}
					else
						n = AddNode(nParent, cChild);

					AddChildControls(cChild, n.Nodes, CurrentDesignerHost);
				}
			}
		}
		private void Control_ControlRemoved(object sender, ControlEventArgs e)
		{
			var n=FindNode(e.Control);
			// Removing the node also drops its subtree. The controls' handlers stay attached here;
			// ChangeService_ComponentRemoving detaches them.
			n?.Remove();
		}

		/// <summary>
		/// With no argument, clears the whole tree. Handlers are detached depth-first for each
		/// node's control. The children are copied to an array because removing nodes changes the
		/// live collection being walked.
		/// </summary>
		private void RemoveNodeAndChildren(TreeNode tnItem= null)
		{
			if (tnItem != null && tnItem.Tag is Control cTest)
				DetachEvents(cTest);

			foreach (TreeNode tnChild in (tnItem==null ? tvOutline.Nodes : tnItem.Nodes).Cast<TreeNode>().ToArray())
			{
				RemoveNodeAndChildren(tnChild);
			}
			tnItem?.Remove();
		}
		/// <summary>
		/// Searches linearly through every node in depth-first order and compares Tag by reference.
		/// A null control returns null.
		/// </summary>
		private TreeNode FindNode(Control cTest, TreeNodeCollection tncParent =null)
		{
			if (cTest==null)
				return null;
			if (tncParent==null)
				tncParent = tvOutline.Nodes;
			foreach (TreeNode n in GetAllNodes())
			{
				var cItem = (Control)n.Tag;
				if (cTest == cItem)
					return n;
			}
			return null;
		}
		/// <summary>
		/// Yields nodes lazily, each parent before its children.
		/// </summary>
		private IEnumerable<TreeNode> GetAllNodes(TreeNodeCollection tncParent =null)
		{
			if (tncParent==null)
				tncParent = tvOutline.Nodes;
			foreach (TreeNode tn in tncParent)
			{
				yield return tn;
				foreach (TreeNode tnChild in GetAllNodes(tn.Nodes))
					yield return tnChild;
			}
		}

		/// <summary>
		/// New controls get handlers so their later children appear. Their own node is added when
		/// their parent raises ControlAdded.
		/// </summary>
		private void ChangeService_ComponentAdded(object sender, ComponentEventArgs e)
		{
			var cpmNew = e.Component as Control;
			if (cpmNew != null)
				AttachEvents(cpmNew);
		}
		private void ChangeService_ComponentRemoving(object sender, ComponentEventArgs e)
		{
			var cpmRemoving = e.Component as Control;
			if (cpmRemoving != null)
				DetachEvents(cpmRemoving);
		}
		private void ChangeService_ComponentRename(object sender, ComponentRenameEventArgs e)
		{
			var cCmp = e.Component as Control;
			if (cCmp != null)
			{
				var n = FindNode(cCmp);
				if (n != null)
					n.Text = e.NewName;
			}
		}
		private void tvOutline_AfterSelect(object sender, TreeViewEventArgs e)
		{
			var sCurrent = CurrentSelectionService;
			var cSelected = e.Node.Tag as Control;
			// Skipping a control that is already primary stops a loop with UpdateSelection, which
			// sets SelectedNode and so raises AfterSelect.
			if (cSelected != null && sCurrent != null && cSelected != sCurrent.PrimarySelection)
			{
				// Select control
				sCurrent.SetSelectedComponents(new IComponent[] { cSelected }, SelectionTypes.Replace);
			}
		}

		private void tvOutline_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// Cancel edit for top-level container
			if (e.Node.Parent == null)
			{
				e.CancelEdit = true;
				MessageBox.Show("The top-level container cannot be renamed", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		private void tvOutline_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			String strLabel = e.Label;

			var cSelected = e.Node.Tag as Control;
			// Label is null when the edit ends without a change, and then nothing is renamed.
			if (cSelected != null && !string.IsNullOrEmpty(strLabel))
			{
				var pdName = TypeDescriptor.GetProperties(cSelected)["Name"];
				if (pdName != null)
				{
					try
					{
						// Setting Name through its property descriptor raises the change service's
						// rename event, and ChangeService_ComponentRename then updates the node
						// text.
						pdName.SetValue(cSelected, strLabel);
					}
					catch (Exception ex)
					{
						// If the name is rejected, the message is shown and the edit is cancelled
						// so the label reverts.
						MessageBox.Show(this, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
						e.CancelEdit = true;
					}
				}
				else
					e.CancelEdit = true;
			}
		}
		private void frmOutline_KeyUp(object sender, KeyEventArgs e)
		{
			// KeyPreview is on, so the form sees F2 even when the tree has focus.
			if (e.KeyCode==Keys.F2 && tvOutline.SelectedNode != null)
				tvOutline.SelectedNode.BeginEdit();
		}
		private void cmsOutline_Opening(object sender, CancelEventArgs e)
		{
			// Disables Copy name when no node is selected.
			mnuCopyName.Enabled = tvOutline.SelectedNode != null;
		}

		private void mnuCopyName_Click(object sender, EventArgs e)
		{
			var nCurrent = tvOutline.SelectedNode;
			if (nCurrent!=null)
			{
				var cCurrent = nCurrent.Tag as Control;
				cCurrent?.Name.SafelySetText();
			}
		}
	}
}
