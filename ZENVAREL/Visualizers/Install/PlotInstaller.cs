/*
 * Plugin installer that registers the chart and scatter visualizers, their shared default
 * configuration, documentation, a plotter policy and a Tools menu command. The menu command is
 * added only when the MLP feature is available and opens the default series style editor. Install
 * and removal of the command are paired through one static CommandID, so RemoveMenuExtension can
 * find what InstallMenuExtension added.
 */
using ZENVAREL.Documentation;
using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.Visualizers.Menu;

namespace ZENVAREL.Visualizers.Install
{
    [Plugin("ZENVAREL.Standard")]
    public class PlotInstaller : VisualizerInstaller, IDocInstaller, IToolsMenuExtensionInstaller, ZENVAREL.Install.IPolicyInstaller
    {
        #region VisualizerInstaller Members

        /// <summary>
        /// Called to load new visualizers 
        /// </summary>
        /// <param name="VisualizerFactoryManager">The visualizer factory manager to install the visualizers to.</param>
        protected override void SetupVisualizers(Factory.IVisualizerFactoryManager VisualizerFactoryManager,
            Project.IDataStoreFactory DataStoreFactoryManager,
            System.IServiceProvider Services)
        {
            InstallVisualizer<ccChart>(VisualizerFactoryManager);
            InstallVisualizer<ccScatterPlotter>(VisualizerFactoryManager);

            // Registers DefaultPlotConfigurationData as shared data, the source the cursor dialog
            // reads default styles from through GetSharedData.
            InstallSharedData<DefaultPlotConfigurationData>(DataStoreFactoryManager);
        }

        void IToolsMenuExtensionInstaller.InstallMenuExtension(IExtendibleMenuProvider MenuExtensionProvider, System.IServiceProvider Services)
        {
            // Without a feature manager or the MLP feature, no command is added.
            var FeatureMgr = Services.GetService<IFeatureManager>();
            if (null != FeatureMgr)
            {
                if (FeatureMgr.Available("MLP"))
                {
                    var tools = MenuExtensionProvider.FindMenu("Tools");
                    if (null != tools)
                    {
                        // The handler captures Services, so the dialog gets the provider passed in
                        // at install time.
                        var cmd = new System.ComponentModel.Design.MenuCommand((s, a) => EditDefaultSeriesStyles(Services),
                                                                               m_cidEditDefaultSeriesStyles);
                        tools.AddCommand("Edit Default Series Styles", cmd, 100);
                    }
                }
            }
        }

        #endregion

        #region IDocInstaller Members

        void IDocInstaller.RegisterDocumentation(IDocProvider dp)
        {
            var doc = Properties.Resources.Plot_Documentation;

            dp.AddDocumentationContent(doc);
        }

        void IToolsMenuExtensionInstaller.RemoveMenuExtension(IExtendibleMenuProvider MenuExtensionProvider, System.IServiceProvider Services)
        {
            // Removing looks up the same command id, so it matches the command added at install.
            var mitems = MenuExtensionProvider.FindMenu("Tools");
            if (null != mitems)
                mitems.RemoveCommand(m_cidEditDefaultSeriesStyles);
        }

        #endregion

        private static readonly System.Guid m_guidPlotMenus = System.Guid.Parse("{8E320440-3C94-4A6A-B14A-B14BF8299EB9}");
        /// <summary>
        /// Shared by install and removal; the guid plus id 1 identifies the command.
        /// </summary>
        private static readonly System.ComponentModel.Design.CommandID m_cidEditDefaultSeriesStyles =
            new System.ComponentModel.Design.CommandID(m_guidPlotMenus, 1);

        void EditDefaultSeriesStyles(System.IServiceProvider Services)
        {
            using (var frm = new frmEditDefaultSeriesStyles(Services))
            {
                // Shown as a modal dialog with no owner window.
                frm.ShowDialog();
            }
        }

        void ZENVAREL.Install.IPolicyInstaller.InstallPolicies(ZENVAREL.Policy.IPolicyManager PolicyManager)
        {
            PolicyManager.RegisterPolicyDefinition<Policy.PlotterPolicyData>();
        }
    }
}
