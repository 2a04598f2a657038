/*
 * Declares an installer that adds its toolbox item providers to a catalog, and later removes them,
 * given a service provider.
 */
using System;
using System.ComponentModel.Design;

namespace ZENVAREL.Design
{
	public interface IToolboxProviderInstaller
	{
		void InstallToolboxProviders(IToolboxItemsCatalog Catalog, IServiceProvider Services);

		void RemoveToolboxProviders(IToolboxItemsCatalog Catalog, IServiceProvider Services);
	}
}
