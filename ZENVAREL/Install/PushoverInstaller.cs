/*
 * Plugs a Bridge component into the host. InstallComponent creates it and registers it with the
 * protocol manager, the persistence engine and the project components manager, and RemoveComponent
 * undoes each of those steps. The Tools menu command opens the bridge's configuration. Removal and
 * the menu command both use the m_Bridge created during install, so InstallComponent must run
 * first.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

using ZENVAREL.Persistence;
using ZENVAREL.Protocols;
using ZENVAREL.Pushover;
using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.Visualizers.Menu;

namespace ZENVAREL.Install
{
	/// <summary>
	/// Adds the Pushover bridge to the application: a component that PSH messages reach as a global
	/// data destination, saved with the project, and its settings on the Tools menu.
	/// </summary>
	[Plugin("ZENVAREL.Pushover")]
	public class PushoverInstaller : IComponentInstaller, IToolsMenuExtensionInstaller
	{
		/// <summary>
		/// One fixed command ID is shared by the add and remove calls, so RemoveMenuExtension finds
		/// the same command that InstallMenuExtension added.
		/// </summary>
		private static readonly CommandID m_cidPushoverSettings = new CommandID(Guid.Parse("{5B0C7A52-3E1D-4F0B-9D47-2C6A81E0F3B4}"), 1);

		private Bridge m_Bridge;

		public void InstallComponent(IContainer Container, IServiceProvider Services)
		{
			m_Bridge = new Bridge(Container);
			// Each service is optional: when one is missing, the null-conditional call skips it
			// and the bridge is simply not registered there.
			Services.GetService<ProtocolManager>()?.GlobalDataHandlers.Register<IPushover>(m_Bridge);
			Services.GetService<PersistenceEngine<IApplicationComponentPackagePersistor>>()?.AddPersistor(m_Bridge, PersistorGroup.Components);
			Services.GetService<IApplicationProjectComponentsManager>()?.Register(m_Bridge);
		}

		public void RemoveComponent(IContainer Container, IServiceProvider Services)
		{
			Services.GetService<ProtocolManager>()?.GlobalDataHandlers.RemoveAllInterfaces(m_Bridge);
			Services.GetService<PersistenceEngine<IApplicationComponentPackagePersistor>>()?.RemovePersistor(m_Bridge);
			Services.GetService<IApplicationProjectComponentsManager>()?.Remove(m_Bridge);
			// The bridge leaves the container only after every service has dropped it.
			Container.Remove(m_Bridge);
		}

		void IToolsMenuExtensionInstaller.InstallMenuExtension(IExtendibleMenuProvider MenuProvider, IServiceProvider Services)
		{
			// The command is added only if a Tools menu exists. m_Bridge is read when the command
			// runs, not when it is added.
			MenuProvider.FindMenu(MenuExtensionPoints.Tools)?.AddCommand("Pushover Settings", new MenuCommand((s, a) => m_Bridge.EditConfiguration(), m_cidPushoverSettings), 200);
		}

		void IToolsMenuExtensionInstaller.RemoveMenuExtension(IExtendibleMenuProvider MenuProvider, IServiceProvider Services)
		{
			MenuProvider.FindMenu(MenuExtensionPoints.Tools)?.RemoveCommand(m_cidPushoverSettings);
		}
	}
}
