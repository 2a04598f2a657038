using System;
using ZENVAREL.ServicesModel.Plugins;

namespace ZENVAREL.Documentation
{
	public static class DocumentationInstallerExtensions
	{
		/// <summary>
		/// Every enabled documentation plugin adds its documentation to the provider. A plugin
		/// that fails is logged and skipped.
		/// </summary>
		public static void RegisterDocumentation(this PluginCatalog Catalog, IDocProvider Provider, IServiceProvider Services)
		{
			foreach (IDocInstaller Installer in Catalog.SelectEnabledPlugins<IDocInstaller>())
			{
				try
				{
					Installer.RegisterDocumentation(Provider);
				}
				catch (Exception ex)
				{
					NLog.LogManager.GetCurrentClassLogger().Error(ex, "Registering documentation of {0}", Installer.GetType());
				}
			}
		}
	}
}
