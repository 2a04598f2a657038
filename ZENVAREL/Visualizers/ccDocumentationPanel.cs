/*
 * Shows code samples in a docked panel. On the left is a tree of items from the documentation
 * provider under one fixed context, and on the right is a read-only Scintilla viewer with the
 * chosen sample. The constructor builds the controls, fills the library list and the tree, and
 * restores the track-active-tab setting. Once a site is assigned, the panel follows the main
 * window's active-visualizer changes, and while tracking is on it shows the sample keyed by that
 * visualizer's full type name. Tree selection and tracking both end in ShowExample, which loads
 * the text and help link, then refreshes the toolbar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL.Documentation;
using ZENVAREL.Editor;
using ZENVAREL.Factory;
using ZENVAREL.Measurement;
using ZENVAREL.Services;
using ZENVAREL.Shell;
using ZENVAREL.Storage;
using ZENVAREL.Visualizers;
using ZENVAREL.Visualizers.Factory;
using ScintillaNET;
using WeifenLuo.WinFormsUI.Docking;

namespace ZENVAREL.Visualizers
{
    [Visualizer(VisualizerId, "Code Samples")]
    [VisualizerResource(typeof(ZENVAREL.Properties.Resources), Icon = "CodeWindow")]
    [Docking(DockState.DockBottomAutoHide, DockAreas.Float|DockAreas.DockLeft|DockAreas.DockRight|DockAreas.DockTop|DockAreas.DockBottom, AutoHidePortion = .4, DockBottomPorition = .4)]
    [SingletonVisualizer(true)]
    [ShowVisualizerInUI(false)]
    public class ccDocumentationPanel: UserControl, IVisualizerInstance
    {
        internal const string LibraryKeyName = "DocView.Library";
        public const string VisualizerId = "DocumentationPanel";
        private const string m_strContentName = "Code Samples";
        private const string m_strDocumentationContext = "BraceProtocol";
        private const string TrackActiveTabValue = "TrackActiveTab";
        private readonly IDocProvider m_DocProvider;

        /// <summary>
        /// A fixed value, so InstanceId is the same for every instance of this panel.
        /// </summary>
        private readonly Guid m_gInstanceId = new Guid("9A5AEDBA-00AD-4641-8694-81AD015EC832");
        private readonly Scintilla m_TextArea;
        /// <summary>
        /// Id of the sample on screen; ShowExample skips reloading while it matches, and null means
        /// nothing is cached.
        /// </summary>
        private string m_strActiveContentId;
        private IMainWindow m_MainWindow;
        /// <summary>
        /// Help link for the current sample; it drives whether the online help button is enabled.
        /// </summary>
        private Uri m_uriHelp;

        private IContainer components;
        private ToolStrip tsMain;
        private ToolStripComboBox tscbLibrary;
        private ToolStripButton tsbCopyCode;
        private ToolStripButton tsbOnlineHelp;
        private TreeView tvItems;
        private ToolStripButton tsbTrackActiveTab;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripTextBox tstxtId;

        public ccDocumentationPanel()
        {
            InitializeComponent();
            Text = m_strContentName;
            // This must run after InitializeComponent, because InitTextArea puts the viewer in
            // front of the tree and toolbar that the designer code adds.
            m_TextArea = InitTextArea();

            m_DocProvider = AppServices.GetRequiredService<IDocProvider>();
            PopulateControls();

            // The stored setting overrides the designer default of checked; if nothing is stored,
            // tracking starts off.
            tsbTrackActiveTab.Checked = RegistryStore.GetValue(TrackActiveTabValue, false);

            // m_uriHelp is still null here, so the help button starts disabled.
            UpdateControls();
        }

        private Scintilla InitTextArea()
        {
            CodeEditorTools.FixScintillaBug();
            var textarea = new Scintilla
            {
                Dock = DockStyle.Fill
            };
            CodeEditorTools.ConfigureCodeViewer(textarea);

            SuspendLayout();
            Controls.Add(textarea);
            // Index 0 is the front of the z-order and is docked last, so the Fill viewer takes
            // only the space left after the Top toolbar and the Left tree.
            Controls.SetChildIndex(textarea, 0);
            ResumeLayout();

            return textarea;
        }
        
        public override ISite Site
        {
            get { return base.Site; }
            set
            {
                // Detach from the previous window first, so the handler is never attached twice or
                // left on a window this panel no longer uses.
                if (m_MainWindow != null)
                    m_MainWindow.ActiveVisualizerChanged -= MainWindow_ActiveVisualizerChanged;
                m_MainWindow = null;
                
                base.Site = value;

                if (value != null)
                {
                    m_MainWindow = value.GetRequiredService<IMainWindow>();
                    m_MainWindow.ActiveVisualizerChanged += MainWindow_ActiveVisualizerChanged;
                }
            }
        }

        private void MainWindow_ActiveVisualizerChanged(object sender, EventArgs e)
        {
            if (tsbTrackActiveTab.Checked)
                ShowActiveTabExample();
        }

        #region IVisualizerInstance Members

        public CreationId CreationId
        {
            // Reads the VisualizerAttribute declared on this class; First throws if the attribute
            // is ever removed.
            get { return GetType().GetAttributes<VisualizerAttribute>(false).First().CreationId; }
        }

        public string InstanceId
        {
            get { return m_gInstanceId.ToString(); }
        }

        public string ContentName
        {
            get { return m_strContentName; }
        }

        public Control UI
        {
            get { return this; }
        }

        public bool Dirty
        {
            get { return false; }
        }

        public bool CanDo(CommandID cmd)
        {
            return false;
        }

        public ContextMenuStrip CreateContextMenu()
        {
            return null;
        }

        public void Execute(CommandID cmd)
        {
        }

        public bool IsViewing(IContent Content)
        {
            return false;
        }

        #endregion

        private void PopulateControls()
        {
            if (m_DocProvider == null)
                return;

            PopulateProtocols();
            PopulateDocumentedItems();
        }
        private void PopulateProtocols()
        {
            // Populate the list of libraries for which we have documentation.
            var libraries = m_DocProvider.GetFilterValues("Embedded Library");
            tscbLibrary.Items.AddRange(libraries.ToArray());
            if (tscbLibrary.Items.Count > 0)
            {
                // Then select the user-selected library
                var strLibName = RegistryStore.GetValue(LibraryKeyName, String.Empty);
                var index = tscbLibrary.FindStringExact(strLibName);
                if (index < 0)
                    index = 0; //first one as default
                tscbLibrary.SelectedIndex = index;
            }
        }
        private void PopulateDocumentedItems()
        {
            TreeNode tnPreviousGroup = null;

            tvItems.BeginUpdate();

            // Items are expected in group order; the previous-group shortcut only helps when
            // members of a group arrive together.
            foreach (var item in m_DocProvider.GetItems(m_strDocumentationContext))
            {
                if (!string.IsNullOrEmpty(item.Group))
                {
                    TreeNode tnGroup = null;
                    // A header item tags the group node and is not added as a child, so tnGroup
                    // stays null and the add below is skipped.
                    if (string.Equals(item.Group, item.Label))
                        // If this item has the same label as the group, this is the group
                        // node and we don't need its parent.
                        GetGroupNode(item.Group).Tag = item;
                    else if (tnPreviousGroup != null && string.Equals(tnPreviousGroup.Text, item.Group))
                        // Items are sometimes grouped, take advantage of the fact
                        // that the provider spits items in order.
                        tnGroup = tnPreviousGroup;
                    else
                        // OK, need to find the parent node that represent this group
                        tnGroup = GetGroupNode(item.Group);
                    // Safety valve, we should never get here with a group == item.group
                    if (tnGroup != null)
                    {
                        // Now add a child node to this group node.
                        tnGroup.Nodes.Add(CreateItemNode(item));
                        tnPreviousGroup = tnGroup;
                    }
                }
                else
                    tvItems.Nodes.Add(CreateItemNode(item));

            }
            // Sorting runs once after all nodes exist, so the insertion order above does not
            // decide the display order.
            tvItems.Sort();
            tvItems.EndUpdate();
        }
        private TreeNode GetGroupNode(string strGroupLabel)
        {
            // See if we have an existing node with the group label, if so
            // return it.
            var oNode = FindGroupNode(strGroupLabel);
            // If we didn't find anything, this is the first time this group
            // has been seen. So we create a new node for it and return that.
            if (oNode == null)
            {
                // A new group node has no Tag until its header item, if any, arrives; until then,
                // selecting it shows nothing.
                oNode = new TreeNode(strGroupLabel);
                tvItems.Nodes.Add(oNode);
            }
            return oNode;
        }
        private TreeNode CreateItemNode(DocItem di)
        {
            return new TreeNode(di.Label)
                       {
                           Tag = di,
                       };
        }
        /// <summary>
        /// Only nodes with no Tag, or holding their group's header item, match. Root items are never
        /// returned. The match ignores case, unlike the check against the previous
        /// group.
        /// </summary>
        private TreeNode FindGroupNode(string strGroup)
        {
            foreach (TreeNode node in tvItems.Nodes)
                if ((node.Tag == null || (node.Tag is DocItem di && !string.IsNullOrEmpty(di.Group) && string.Equals(di.Group, node.Text)))
                    && string.Equals(node.Text, strGroup, StringComparison.OrdinalIgnoreCase))
                    return node;
            return null;
        }
        /// <summary>
        /// Any visualizer type marked ShowVisualizerInUI(false) is skipped. That includes this
        /// panel, so activating the panel itself leaves the current sample in place.
        /// </summary>
        private void ShowActiveTabExample()
        {
            var oVisualizer = m_MainWindow?.ActiveVisualizer;
            if (oVisualizer == null)
                return;

            var oInstance = oVisualizer.Visualizer;

            var vizInUI = oInstance.GetType().FindFirstAttribute<ShowVisualizerInUIAttribute>(true);
            if (vizInUI != null && !vizInUI.ShowInUI)
                return;

            // The sample id is the visualizer's full type name, and the instance is passed on so
            // the provider can use it.
            var Name = oInstance.GetType().FullName;
            ShowExample(Name, oInstance);
        }

        private void tvItems_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var oTag = e.Node.Tag;

            // Plain group nodes have no DocItem tag, so selecting them changes nothing.
            if (oTag is DocItem di)
            {
                ShowExample(di.Id, null);
                // Page-view logging goes through AppServices.Optionally with the item label, a
                // fixed source name and the item id.
                AppServices.Optionally<IMeasurementEngine>(x => x.LogPageView(di.Label, "examples-panel", di.Id));
            }
        }
        private void ShowExample(string strId, object oItem)
        {
            // With the same id as last time nothing is reloaded. If the active id and the
            // requested id are both null, the call does nothing at all.
            if (strId != m_strActiveContentId)
            {
                m_strActiveContentId = strId;
                var strContent = strId != null
                                     ? m_DocProvider.GetContent(m_strDocumentationContext, strId, oItem)
                                     : null;
                // Missing or empty content shows a placeholder and clears the cached id, so asking
                // for that id again queries the provider again; for example, "X" with no content
                // shows the placeholder, and selecting "X" once more reloads it.
                if (strContent == null || strContent.Length == 0)
                {
                    strContent = "/* No examples for this visualizer */";
                    m_strActiveContentId = null;
                }
                SetText(strContent);
                // The id box is hidden by the designer settings but is still kept in step with the
                // sample.
                tstxtId.Text = strId;
                // The help link is fetched even when the content was empty, so a sample-less item
                // can still enable online help.
                m_uriHelp = m_DocProvider.GetUri(m_strDocumentationContext, strId);
                UpdateControls();
            }
        }
        private void UpdateControls()
        {
            tsbOnlineHelp.Enabled = (m_uriHelp != null);
        }

        private void SetText(string strContent)
        {
            // The viewer is skipped once it has been disposed, so late events after teardown do
            // not touch it.
            if (!m_TextArea.IsDisposed)
            {
                // The viewer is kept read-only, so that flag is lifted just for this assignment
                // and then set again.
                m_TextArea.ReadOnly = false;
                m_TextArea.Text = strContent;
                m_TextArea.ReadOnly = true;
            }
        }

        private void tsbTrackActiveTab_Click(object sender, EventArgs e)
        {
            // The button has no CheckOnClick, so its state is flipped by hand here.
            tsbTrackActiveTab.Checked = !tsbTrackActiveTab.Checked;
            // Turning tracking on syncs with the current active visualizer at once, without
            // waiting for the next change event.
            if (tsbTrackActiveTab.Checked)
                ShowActiveTabExample();
            // The new state is saved after every click and is read back by the constructor.
            RegistryStore.SetValue(TrackActiveTabValue, tsbTrackActiveTab.Checked);
        }

        private void tsbCopyCode_Click(object sender, EventArgs e)
        {
            // This passes the viewer's whole text, not the selection, to the SafelySetText
            // extension.
            m_TextArea.Text.SafelySetText();
        }

        private void tsbOnlineHelp_Click(object sender, EventArgs e)
        {
            // This check is repeated even though the button is disabled without a link, so a click
            // that arrives anyway does nothing.
            if (m_uriHelp != null)
                Shell.WebBrowser.ShowUrl(m_uriHelp, "CodeSamples");
        }

        protected override void Dispose(bool disposing)
        {
            // The viewer and the designer controls are children of this control and are released
            // by base.Dispose.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added tree first, then toolbar, so the toolbar docks to the top before the
        /// tree docks to the left under it.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsMain = new ToolStrip();
            this.tscbLibrary = new ToolStripComboBox();
            this.tsbTrackActiveTab = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbCopyCode = new ToolStripButton();
            this.tsbOnlineHelp = new ToolStripButton();
            this.tvItems = new TreeView();
            this.tstxtId = new ToolStripTextBox();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.Items.AddRange(new ToolStripItem[] {
                this.tscbLibrary,
                this.tsbTrackActiveTab,
                this.toolStripSeparator1,
                this.tsbCopyCode,
                this.tsbOnlineHelp,
                this.tstxtId});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(957, 25);
            this.tsMain.TabIndex = 1;
            this.tsMain.Text = "toolStrip1";
            // 
            // tscbLibrary
            // 
            this.tscbLibrary.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tscbLibrary.Name = "tscbLibrary";
            this.tscbLibrary.Padding = new Padding(0, 0, 10, 0);
            this.tscbLibrary.Size = new System.Drawing.Size(100, 25);
            // 
            // tsbTrackActiveTab
            // 
            this.tsbTrackActiveTab.Checked = true;
            this.tsbTrackActiveTab.CheckState = CheckState.Checked;
            this.tsbTrackActiveTab.Image = ZENVAREL.Properties.Resources.TrackActiveTab;
            this.tsbTrackActiveTab.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTrackActiveTab.Name = "tsbTrackActiveTab";
            this.tsbTrackActiveTab.Size = new System.Drawing.Size(111, 22);
            this.tsbTrackActiveTab.Text = "Track Active Tab";
            this.tsbTrackActiveTab.Click += new EventHandler(this.tsbTrackActiveTab_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCopyCode
            // 
            this.tsbCopyCode.Image = ZENVAREL.Properties.Resources.Copy;
            this.tsbCopyCode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopyCode.Name = "tsbCopyCode";
            this.tsbCopyCode.Size = new System.Drawing.Size(86, 22);
            this.tsbCopyCode.Text = "Copy Code";
            this.tsbCopyCode.Click += new EventHandler(this.tsbCopyCode_Click);
            // 
            // tsbOnlineHelp
            // 
            this.tsbOnlineHelp.Image = ZENVAREL.Properties.Resources.Help;
            this.tsbOnlineHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOnlineHelp.Name = "tsbOnlineHelp";
            this.tsbOnlineHelp.Size = new System.Drawing.Size(90, 22);
            this.tsbOnlineHelp.Text = "Online Help";
            this.tsbOnlineHelp.Click += new EventHandler(this.tsbOnlineHelp_Click);
            // 
            // tvItems
            // 
            this.tvItems.Dock = DockStyle.Left;
            this.tvItems.Location = new System.Drawing.Point(0, 25);
            this.tvItems.Name = "tvItems";
            this.tvItems.Size = new System.Drawing.Size(163, 306);
            this.tvItems.TabIndex = 2;
            this.tvItems.AfterSelect += new TreeViewEventHandler(this.tvItems_AfterSelect);
            // 
            // tstxtId
            // 
            this.tstxtId.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tstxtId.Name = "tstxtId";
            this.tstxtId.ReadOnly = true;
            this.tstxtId.Size = new System.Drawing.Size(200, 25);
            this.tstxtId.Visible = false;
            // 
            // ccDocumentationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tvItems);
            this.Controls.Add(this.tsMain);
            this.Name = "ccDocumentationPanel";
            this.Size = new System.Drawing.Size(957, 331);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
