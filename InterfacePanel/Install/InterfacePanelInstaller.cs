/*
 * Registers the ccInterfacePanel visualizer with the factory manager when the plugin is set up;
 * the data-store factory and services passed in are not used.
 */
using System;
using ZENVAREL.Project;
using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.Visualizers.Factory;
using ZENVAREL.Visualizers.Install;

namespace InterfacePanel.Install
{
    /// <summary>
    /// Installs the interface panel visualizer.
    /// </summary>
    [Plugin("ZENVAREL.InterfacePanel")]
    public class InterfacePanelInstaller : VisualizerInstaller
    {
        protected override void SetupVisualizers(IVisualizerFactoryManager FactoryManager, IDataStoreFactory DataStoreFactoryManager, IServiceProvider Services)
        {
            InstallVisualizer<ccInterfacePanel>(FactoryManager);
        }
    }
}
