/*
 * Runs each enabled visualizer installer from the plugin catalog in turn, giving each one the same
 * category list before it sets up its visualizers with the given service provider.
 */
using System;
using System.Collections.Generic;

using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.Visualizers.Install;

namespace ZENVAREL
{
    public static class VisualizerInstallerExtensions
    {
        public static void InstallVisualizers(this PluginCatalog Catalog, IServiceProvider Services, List<string> InstallationCategories = null)
        {
            foreach(var Installer in Catalog.SelectEnabledPlugins<IVisualizerInstaller>())
            {
                Installer.CategoriesToInclude = InstallationCategories;
                Installer.SetupVisualizers(Services);
            }
        }
    }
}
