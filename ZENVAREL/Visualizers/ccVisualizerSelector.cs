/*
 * Builds the toolbox list of visualizers that the user can create, based on the factories of the
 * IVisualizerFactoryManager found in the control's site. The list is first built when the control
 * is sited and is rebuilt by PopulateVisualizers whenever a toolbar button or a show-all/standard
 * command changes the view. Each rebuild disposes the old item controls and then adds either
 * category groups or a flat sorted list. The New and ShowHelp events of every item and group lead
 * to shared handlers, which open a hosted visualizer or its documentation. View choices are saved
 * as 1/0 values under the VisualizerSelector registry key.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using ZENVAREL.Factory;
using ZENVAREL.Persistence;
using ZENVAREL.Shell;
using ZENVAREL.Visualizers.Factory;
using WeifenLuo.WinFormsUI.Docking;

namespace ZENVAREL.Visualizers
{
    [Visualizer(VisualizerId, "Visualizers Toolbox")]
    [VisualizerResource(typeof(ZENVAREL.Properties.Resources), Icon = "VisualizersToolbox")]
    [Docking(DockState.DockRight, DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom)]
    [SingletonVisualizer(true)]
    [ShowVisualizerInUI(false)]
    public partial class ccVisualizerSelector : UserControl, IVisualizerInstance
    {
        /// <summary>
        /// Restores the saved toolbar state, with a default of 1 for each missing value;
        /// CreateSubKey opens the key, or creates it on first use. The single GroupVisualizer value
        /// sets both buttons in opposite ways, so exactly one of Group and Sort starts checked. No
        /// items are built here, because the factory manager is only known once the control is
        /// sited.
        /// </summary>
        public ccVisualizerSelector()
        {
            InitializeComponent();
            Text = "Visualizers";

            using (RegistryKey rk = ZENVAREL.Persistence.Storage.UserAppDataRegistry(false).CreateSubKey(SettingsKey))
            {
                var iShowDetails = (int) rk.GetValue("ShowDetails", 1);
                tsbShowVisualizerDetails.Checked = iShowDetails != 0;
                var iGroup = (int) rk.GetValue("GroupVisualizer", 1);
                tsbGroupVisualizers.Checked = iGroup != 0;
                tsbSortVisualizers.Checked = iGroup == 0;
            }
        }

        public override ISite Site
        {
            get => base.Site;
            set
            {
                // The list is filled by being sited: the factory manager comes from the new site's
                // services, and PopulateVisualizers then builds the items.
                base.Site = value;
                if (value != null)
                {
                    // Get the visualizer factory manager
                    m_VisualizerFactoryManager = value.GetService<IVisualizerFactoryManager>();
                    PopulateVisualizers();
                }
                else
                {
                    // Unsiting clears and disposes every item, and suspending layout spares one
                    // re-layout per removed control.
                    SuspendLayout();
                    RemoveAllItems();
                    ResumeLayout(true);
                }
            }
        }

        #region IVisualizerInstance Members
        // This control is a visualizer toolbox
        public const string VisualizerId = "VisualizerToolbox";

        string IVisualizerInstance.ContentName => "Visualizers";

        /// <summary>
        /// Read from the first VisualizerAttribute declared on this class, which carries
        /// VisualizerId.
        /// </summary>
        CreationId IVisualizerInstance.CreationId =>
            GetType().GetAttributes<VisualizerAttribute>(false).First().CreationId;

        bool IVisualizerInstance.Dirty => false;

        /// <summary>
        /// A fixed GUID, so every instance of the toolbox reports the same instance id.
        /// </summary>
        string IVisualizerInstance.InstanceId => m_gToolbox.ToString();

        Control IVisualizerInstance.UI => this;

        public bool IsViewing(IContent Content) => false;
        #endregion

        #region IMenuProvider Members

        // This control has no context menus.
        public ContextMenuStrip CreateContextMenu() => null;
        #endregion

        #region ICommandTarget Members

        public bool CanDo(CommandID cmd) => false;

        public void Execute(CommandID cmd)
        {
            // Only the two command ids of this class are handled; any other command leaves the
            // list and the registry untouched.
            bool bUpdate = false;

            if (cmd.Equals(ShowOnlyStandardVisualizers))
            {
                m_bShowAllVisualizers = false;
                bUpdate = true;
            }
            else if (cmd.Equals(ShowAllVisualizers))
            {
                m_bShowAllVisualizers = true;
                bUpdate = true;
            }

            if (bUpdate)
            {
                PopulateVisualizers();

                // Save the setting
                using (RegistryKey rk = ZENVAREL.Persistence.Storage.UserAppDataRegistry(false).CreateSubKey(SettingsKey))
                {
                    // Stored as 1 for all visualizers and 0 for standard ones only.
                    rk.SetValue(ShowAllVisualizersValue, (m_bShowAllVisualizers ? 1 : 0));
                }
            }
        }
        #endregion

        #region Private Members
        // Singleton instance of this visualizer
        private readonly Guid m_gToolbox = new Guid("584CB55C-7FF2-41A5-B2AB-FDB53D6FC85F");

        private bool m_bShowAllVisualizers = true;
        private IVisualizerFactoryManager m_VisualizerFactoryManager;
        private const string SettingsKey = "VisualizerSelector";
        private const string ShowAllVisualizersValue = "ShowAllVisualizers";

        /// <summary>
        /// Clears and disposes all items in the visualizer selector
        /// </summary>
        private void RemoveAllItems()
        {
            // Each control is taken out of the panel before it is disposed, and index 0 is always
            // removed, so the loop ends once Count reaches zero.
            while (pnlItems.Controls.Count > 0)
            {
                Control toRemove = pnlItems.Controls[0];
                pnlItems.Controls.RemoveAt(0);
                toRemove.Dispose();
            }
        }

        /// <summary>
        /// Populates the visualizers
        /// </summary>
        private void PopulateVisualizers()
        {
            // Layout stays suspended until the rebuild is finished. Because the list is cleared
            // first, a missing factory manager leaves it empty.
            pnlItems.SuspendLayout();
            RemoveAllItems();
            if (m_VisualizerFactoryManager != null)
            {
                // Show debug visualizers
                bool bDebug = false;

                // Filter visualizers descriptions to be shown on menus
                var VAll = from x in m_VisualizerFactoryManager.Factories
                    where (x.Description.ShowOnMenus && !x.Description.Deprecated)
                          && (bDebug || !x.Description.Beta) 
                          && (m_bShowAllVisualizers || string.IsNullOrEmpty(x.Description.Category))
                    select x;

                if (tsbSortVisualizers.Checked)
                {
                    // With Dock set to Top, each control added later docks above the earlier ones,
                    // so adding names in descending order (C, B, A) shows them A to Z from the
                    // top.
                    VAll.OrderByDescending(x => x.Description.Name)
                        .ToList()
                        .ForEach(m =>
                        {
                            AppendVisualizer(m);
                        });
                }
                else
                {
                    if (tsbGroupVisualizers.Checked)
                    {
                        // Factories are grouped by Category, and each group becomes one
                        // ccVisualizerGroup panel.
                        var Vg = from item in VAll
                            group item by item.Description.Category;

                        foreach (var vs in Vg)
                        {
                            // A null category key is passed on as an empty title.
                            var vg = new ccVisualizerGroup(vs.Key ?? string.Empty) 
                            {
                                Dock = DockStyle.Top
                            };
                            // The group builds its own items with the current detail setting, and
                            // its New and ShowHelp events go to the same handlers as single items.
                            vg.PopulateVisualizers(vs, tsbShowVisualizerDetails.Checked);
                            vg.New += VisualizerItem_New;
                            vg.ShowHelp += VisualizerItem_ShowHelp;
                            pnlItems.Controls.Add(vg);
                        }
                    }
                }
            }

            pnlItems.ResumeLayout(true);
        }

        /// <summary>
        /// Creates and appends a visualizer factory item to the list
        /// </summary>
        /// <param name="v">Visualizer factory</param>
        private void AppendVisualizer(IVisualizerFactory v)
        {
            // The details button decides between the full item and the compact
            // ccVisualizerItemSmall.
            Control ItemCreated = tsbShowVisualizerDetails.Checked ? CreateVisualizerItem(v) : CreateVisualizerItem_Small(v);
            ItemCreated.Dock = DockStyle.Top;
            pnlItems.Controls.Add(ItemCreated);
        }

        /// <summary>
        /// Creates a visualizer factory item to be added to the list
        /// </summary>
        /// <param name="v">Visualizer factory</param>
        /// <returns>Visualizer toolbox item</returns>
        private Control CreateVisualizerItem(IVisualizerFactory v)
        {
            var vi = new ccVisualizerItem(v);

            vi.New += VisualizerItem_New;
            vi.ShowHelp += VisualizerItem_ShowHelp;

            return vi;
        }

        private Control CreateVisualizerItem_Small(IVisualizerFactory v)
        {
            var vi = new ccVisualizerItemSmall(v);

            vi.New += VisualizerItem_New;
            vi.ShowHelp += VisualizerItem_ShowHelp;

            return vi;
        }

        /// <summary>
        /// User request to create a new visualizer. Send a request to open a visualizer to the visualizer host
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VisualizerItem_New(object sender, VisualizerItemEventArgs e)
        {
            // Asks the site for the host window manager and opens a new hosted visualizer using
            // the factory description's CreationId, cast to string.
            Site.Require<IVisualizerHostWindowManager>(NewVisualizer);
            void NewVisualizer(IVisualizerHostWindowManager vhm)
            {
                vhm.NewHostedVisualizer((string) e.VisualizerDescription.CreationId);
            }
        }

        private void VisualizerItem_ShowHelp(object sender, VisualizerItemEventArgs e)
        {
            // Opens the description's Documentation through the shell web browser, passing
            // "selector" as the second argument.
            Shell.WebBrowser.ShowUrl(e.VisualizerDescription.Documentation, "selector");
        }

        private void tsbGroupVisualizers_Click(object sender, EventArgs e)
        {
            // Group and Sort act like radio buttons: clicking the one that is already checked does
            // nothing. Otherwise this one is checked, the other unchecked, the list rebuilt and
            // the choice saved as GroupVisualizer = 1.
            if (!tsbGroupVisualizers.Checked)
            {
                tsbGroupVisualizers.Checked = true;
                tsbSortVisualizers.Checked = false;
                PopulateVisualizers();

                using (RegistryKey rk = ZENVAREL.Persistence.Storage.UserAppDataRegistry(false).CreateSubKey(SettingsKey))
                {
                    rk.SetValue("GroupVisualizer", 1);
                }
            }
        }

        private void tsbSortVisualizers_Click(object sender, EventArgs e)
        {
            // Mirrors the Group handler and saves GroupVisualizer = 0.
            if (!tsbSortVisualizers.Checked)
            {
                tsbSortVisualizers.Checked = true;
                tsbGroupVisualizers.Checked = false;
                PopulateVisualizers();

                using (RegistryKey rk = ZENVAREL.Persistence.Storage.UserAppDataRegistry(false).CreateSubKey(SettingsKey))
                {
                    rk.SetValue("GroupVisualizer", 0);
                }
            }
        }

        private void tsbShowVisualizerDetails_Click(object sender, EventArgs e)
        {
            // The button uses CheckOnClick, so Checked has already flipped by the time this runs;
            // the rebuild and the saved ShowDetails value both use the new state.
            PopulateVisualizers();
            using (RegistryKey rk = ZENVAREL.Persistence.Storage.UserAppDataRegistry(false).CreateSubKey(SettingsKey))
            {
                rk.SetValue("ShowDetails", tsbShowVisualizerDetails.Checked ? 1 : 0);
            }
        }

        #endregion
    }
}
