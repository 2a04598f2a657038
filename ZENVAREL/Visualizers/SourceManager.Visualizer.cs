/*
 * Shows one editor panel for each serial source held by a SerialSourceManager, which it gets from
 * the control's site, and lets the user add sources, choose the ones that auto-connect, and
 * reorder them. Setting Site detaches the previous manager and attaches the new one. Attaching
 * subscribes to the new-source, removed-source and sort-order events and rebuilds the panel list.
 * Each editor's UI control carries its source id in Tag, and removal uses that id to find the
 * editor. Editor changes, auto-connect changes and reordering all set Dirty.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL;
using ZENVAREL.Dialog;
using ZENVAREL.Persistence;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;
using ZENVAREL.SerialEngine.UI.Editors;
using ZENVAREL.Visualizers.Factory;

#endregion

namespace ZENVAREL.Visualizers
{
    /// <summary>
    ///     Control for using the Serial Port as one of the many readers/writers
    /// </summary>
	[Visualizer("SourceManager", "Connection Manager")]
	[VisualizerResource(typeof(ZENVAREL.Properties.Resources), Name = "VIS_SourceManager", Description = "VIS_SourceManager_Description", Icon = "ConnectionManager")]
	[VisualizerDocumentation(@"https://www.vendor.example/documentation/connection-manager/")]
    [SingletonVisualizer(true)]
	public class ccSourceManager : ccSerialVisualizer, ISerialVisualizer
    {
        /// <summary>
        /// Matches the first argument of the Visualizer attribute on this class.
        /// </summary>
        public const string VisualizerId = "SourceManager";

        /// <summary>
        /// Stays null until a site supplies a manager, and is reset to null on detach. The menu
        /// handlers test it directly, while the SourceManager property throws when it is null.
        /// </summary>
        private SerialSourceManager m_SourceManager;

        #region Properties

        public override ISite Site
        {
            get => base.Site;
            set
            {
                // Detaching first stops the old manager's events from reaching this control after
                // the site changes. A null site leaves the control with no manager.
                DetachSourceManager();
                base.Site = value;
                if (Site != null)
                {
                    // AttachSourceManager throws if the site offers no SerialSourceManager.
                    AttachSourceManager(Site.GetService<SerialSourceManager>());
                }
            }
        }
        #endregion properties

        #region Thread Interface

        /// <summary>
        ///     Handle source manager events.
        ///     Attach to source's events to get errors and notifications
        /// </summary>
        private void AttachSourceManager(SerialSourceManager sm)
        {
            if (sm == null)
            {
                throw new ArgumentNullException("sm");
            }

            m_SourceManager = sm;
            sm.NewSource += SourceManager_NewSource;
            sm.RemovedSource += SourceManager_RemovedSource;
            sm.SortOrderChanged += SourceManager_SortOrderChanged;

            // Rebuilding from the manager's sorted list shows sources that already existed before
            // the attach.
            RePopulateEditors(sm);
        }

        /// <summary>
        ///     Detatch the source manager's events
        /// </summary>
        private void DetachSourceManager()
        {
            if (m_SourceManager != null)
            {
                // Detatch the source events
                m_SourceManager.NewSource -= SourceManager_NewSource;
                m_SourceManager.RemovedSource -= SourceManager_RemovedSource;
                m_SourceManager.SortOrderChanged -= SourceManager_SortOrderChanged;

                // Detatch the callback settings
                m_SourceManager = null;
            }
        }

        /// <summary>
        ///     The attached source manager.
        /// </summary>
        private SerialSourceManager SourceManager
        {
            get
            {
                if (m_SourceManager == null)
                {
                    // Reached when AttachToSource or a menu create runs while no manager is
                    // attached.
                    throw new ArgumentNullException("No source manager");
                }

                return m_SourceManager;
            }
        }

        /// <summary>
        ///     The Source Manager has told us that there is a new source to use
        /// </summary>
        private void SourceManager_NewSource(object sender, SerialSourceEventArgs e)
        {
            AddSourceToUI(e.Source);
        }

        /// <summary>
        ///     The Source Manager has removed an existing source
        /// </summary>
        private void SourceManager_RemovedSource(object sender, SerialSourceEventArgs e)
        {
            // Remove the UI of attached for this source
            foreach (Control cSourceEditor in pnlSources.Controls)
            {
                // Tag holds the boxed source id set in AddSourceToUI, so this cast expects every
                // child of pnlSources to have been added there.
                if ((int) cSourceEditor.Tag == e.Source.Id)
                {
                    RemoveSource(cSourceEditor);
                    Dirty = true;
                    // Stops at the first match, so any later editor with the same id stays in
                    // place.
                    return;
                }
            }
        }

        private void RemoveSource(Control cSourceEditor)
        {
            ((ISourceEditor) cSourceEditor).SourceModified -= SourceUI_SourceModified;
            // Unhooks the editor from this control's site before it leaves the panel and is
            // disposed.
            cSourceEditor.Site = null;
            pnlSources.Controls.Remove(cSourceEditor);
            cSourceEditor.Dispose();
            cSourceEditor = null;
        }

        private void RePopulateEditors(SerialSourceManager sm)
        {
            // Always takes index 0, because each removal shifts the remaining controls down. A
            // foreach would change the collection while iterating it.
            while (pnlSources.Controls.Count > 0)
            {
                RemoveSource(pnlSources.Controls[0]);
            }

            // Add the list back in the correct order
            foreach (SerialSource cSource in sm.SortedSources)
            {
                // Each add lands at child index 0, so Controls ends up holding the sources in
                // reverse sorted order.
                AddSourceToUI(cSource);
            }
        }

        private void AddSourceToUI(SerialSource GenericSource)
        {
            // Require runs the callback with the site's ISourceEditorManager, which picks the
            // editor type for this kind of source.
            Site.Require<ISourceEditorManager>(EditorManager =>
            {
                // Get the right type of editor.
                ISourceEditor SourceUI = EditorManager.CreateAdvancedPanelFor(GenericSource);
                AddSourceToUI(SourceUI, GenericSource.Id);
            });
        }

        private void AddSourceToUI(ISourceEditor SourceUI, int nId)
        {
            // Add to display list - trigger the registered source
            SourceUI.SourceModified += SourceUI_SourceModified;

            // Associate the source id with UI element
            SourceUI.UI.Tag = nId;

            // Add to display
            SourceUI.UI.Dock = DockStyle.Top;
            SourceUI.UI.Site = Site;
            pnlSources.SuspendLayout();
            // Deliberately placed before existing controls
            pnlSources.Controls.Add(SourceUI.UI);
            // Example: adding sorted sources A, B, C leaves Controls as C, B, A. Top-docked
            // controls dock from the highest index down, so A still shows at the top and the
            // screen order matches the sort.
            pnlSources.Controls.SetChildIndex(SourceUI.UI, 0);
            // Suspending layout around the add and reindex makes the panel lay out only once.
            pnlSources.ResumeLayout(true);
            Dirty = true;
        }

        /// <summary>
        ///     Mark the visualizer dirty when a source changes.
        /// </summary>
        private void SourceUI_SourceModified(object sender, EventArgs e)
        {
            Dirty = true;
        }

        private void SourceManager_SortOrderChanged(object sender, EventArgs e)
        {
            // Rebuilding from scratch removes the old editors and re-adds them all in the
            // manager's new sorted order.
            RePopulateEditors(m_SourceManager);
        }

        protected override void AttachToSource(SerialSource NewSource)
        {
            // Goes through the SourceManager property, so this throws if no manager is attached.
            SourceManager.DefaultSource = NewSource;
        }

        #endregion thread interface 

        #region Menu

        private void tsdAddConnection_DropDownOpening(object sender, EventArgs e)
        {
            // Get the source of the call
            var Source = sender as ToolStripDropDownButton;

            if (Source == null)
            {
                throw new ArgumentNullException("sender");
            }

            // The items are rebuilt each time the menu opens, so the list reflects the creatable
            // sources at that moment.
            Source.DropDown.Items.Clear();

            Site.Require<ISourceEditorManager>(EditorManager =>
            {
                // Get the list from the editor manager rather than the source editors directly
                foreach (ICreatableSources cs in EditorManager.GetCreatableSources())
                {
                    int nCount = 0;

                    // Add to the pulldown
                    foreach (var Option in cs.GetCreatableSourcesSnapshot())
                    {
                        nCount++;
                        AppendItem(Source, Option);
                    }

                    // Put a divider between the menu options
                    if (nCount > 1)
                    {
                        Source.DropDown.Items.Add(new ToolStripSeparator());
                    }
                }
            });
        }

        private void AppendItem(ToolStripDropDownButton SourceMenu, SourceCreator cs)
        {
            var Menu = new ToolStripMenuItem
            {
                Text = cs.Label,
                Tag = cs
            };
            // Tag keeps the SourceCreator so the click handler can get it back.
            Menu.Click += new EventHandler(SelectSelectSource_Click);

            // Add to the list
            SourceMenu.DropDown.Items.Add(Menu);
        }

        /// <summary>
        /// Casts the clicked item's Tag back to the SourceCreator set in AppendItem. It passes the
        /// attached manager, which throws through SourceManager if none is attached.
        /// </summary>
        private void SelectSelectSource_Click(object sender, EventArgs e)
        {
            ((SourceCreator) ((ToolStripMenuItem) sender).Tag).Create(SourceManager, Site);
        }

        private void tsbReconnectAtStartup_Click(object sender, EventArgs e)
        {
            // Without a manager the button does nothing.
            if (m_SourceManager != null)
            {
                using (frmSelectAutoConnect dlg = new frmSelectAutoConnect(m_SourceManager))
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // Written only on OK; cancelling leaves the auto-connect setting
                        // unchanged.
                        m_SourceManager.AutoConnectSourceIds = dlg.AutoConnectSourceIds;
                        Dirty = true;
                    }
                }
            }
        }

        private void tsbReorderPanels_Click(object sender, EventArgs e)
        {
            List<NamedObject> names = new List<NamedObject>();
            // The cast expects every child of the panel to implement ISourceEditor.
            foreach (ISourceEditor ctrl in pnlSources.Controls)
            {
                SerialSource cSrc = ctrl.Source;
                names.Add(new NamedObject(cSrc.DisplayName, cSrc));
            }
            // Sources are in the display list in backwards order
            names.Reverse();
            // The names were reversed first because pnlSources.Controls holds the sources
            // last-first. After reversing, the dialog receives them in the order shown on screen.
            using (frmReorderPanels dlg = new frmReorderPanels(names))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    List<SerialSource> sorted = new List<SerialSource>(dlg.SortedItems.Select(x => (SerialSource) x.Object));
                    // Hands the dialog's order to the manager, with the top item first.
                    m_SourceManager.ReorderSources(sorted);
                    Dirty = true;
                }
            }
        }

        #endregion

        #region Serializer Interface

        public ccSourceManager()
        {
            InitializeComponent();
            HelpPath = @"connection-manager/";
            MainToolStrip = tsMain;
            AddControls(tsMain);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The designer container is disposed only on an explicit Dispose, not during
                // finalization.
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void Cleanup()
        {
            base.Cleanup();
        }

        #endregion serializer overrides

        #region Windows Form Designer generated code

        private IContainer components = null;
        private Panel pnlSources;
        private ToolStrip tsMain;
        private ToolStripDropDownButton tsdAddConnection;
        private OpenFileDialog ofnFileSource;
        private ToolStripButton tsbReconnectAtStartup;
        private ToolStripButton tsbReorderPanels;

        /// <summary>
        /// pnlSources is added before tsMain, so the toolstrip has the higher index and docks to
        /// the top first. The fill-docked panel then takes the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            pnlSources = new Panel();
            tsMain = new ToolStrip();
            tsdAddConnection = new ToolStripDropDownButton();
            tsbReconnectAtStartup = new ToolStripButton();
            tsbReorderPanels = new ToolStripButton();
            ofnFileSource = new OpenFileDialog();
            tsMain.SuspendLayout();
            SuspendLayout();
            // 
            // pnlSources
            // 
            pnlSources.AutoScroll = true;
            pnlSources.Dock = DockStyle.Fill;
            pnlSources.Location = new Point(0, 25);
            pnlSources.Name = "pnlSources";
            pnlSources.Size = new Size(477, 264);
            pnlSources.TabIndex = 4;
            // 
            // tsMain
            // 
            tsMain.Items.AddRange(new ToolStripItem[] { tsdAddConnection, tsbReconnectAtStartup, tsbReorderPanels });
            tsMain.Location = new Point(0, 0);
            tsMain.Name = "tsMain";
            tsMain.Size = new Size(477, 25);
            tsMain.TabIndex = 5;
            tsMain.Text = "toolStrip1";
            // 
            // tsdAddConnection
            // 
            tsdAddConnection.Image = ZENVAREL.Properties.Resources.AddConnection;
            tsdAddConnection.ImageTransparentColor = Color.Magenta;
            tsdAddConnection.Name = "tsdAddConnection";
            tsdAddConnection.Size = new Size(123, 22);
            tsdAddConnection.Text = "Add Connection";
            tsdAddConnection.DropDownOpening += tsdAddConnection_DropDownOpening;
            // 
            // tsbReconnectAtStartup
            // 
            tsbReconnectAtStartup.Image = ZENVAREL.Properties.Resources.RestoreConnections;
            tsbReconnectAtStartup.ImageTransparentColor = Color.Magenta;
            tsbReconnectAtStartup.Name = "tsbReconnectAtStartup";
            tsbReconnectAtStartup.Size = new Size(120, 22);
            tsbReconnectAtStartup.Text = "Set Auto-connect";
            tsbReconnectAtStartup.ToolTipText = "Reconnect available open connections when the project is reloaded";
            tsbReconnectAtStartup.Click += tsbReconnectAtStartup_Click;
            // 
            // tsbReorderPanels
            // 
            tsbReorderPanels.Image = ZENVAREL.Properties.Resources.ReorderPanels;
            tsbReorderPanels.ImageTransparentColor = Color.Magenta;
            tsbReorderPanels.Name = "tsbReorderPanels";
            tsbReorderPanels.Size = new Size(101, 22);
            tsbReorderPanels.Text = "Change Order";
            tsbReorderPanels.Click += tsbReorderPanels_Click;
            // 
            // ofnFileSource
            // 
            ofnFileSource.DefaultExt = "txt";
            ofnFileSource.Filter = "Text file (*.txt)|*.txt|All files|*.*";
            // 
            // ccSourceManager
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlSources);
            Controls.Add(tsMain);
            Name = "ccSourceManager";
            Size = new Size(477, 289);
            tsMain.ResumeLayout(false);
            tsMain.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
