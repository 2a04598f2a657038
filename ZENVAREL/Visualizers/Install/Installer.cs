/*
 * Registers the connection manager visualizer with the visualizer factory manager when this
 * plugin's setup runs, so the host can create that visualizer from its type and attributes.
 */
using System;
using ZENVAREL.Project;
using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.Visualizers.Factory;

namespace ZENVAREL.Visualizers.Install
{
    /// <summary>
    ///   Installs the visualizers for the libraries
    /// </summary>
    [Plugin("ZENVAREL.Standard")]
    public class Installer : VisualizerInstaller
    {
        protected override void SetupVisualizers(IVisualizerFactoryManager FactoryManager, IDataStoreFactory DataStoreFactoryManager, IServiceProvider Services)
        {
            InstallVisualizer<ccSourceManager>(FactoryManager);
        }
    }
}
