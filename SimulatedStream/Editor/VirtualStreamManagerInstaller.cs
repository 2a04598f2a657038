using System;
using System.ComponentModel;
using System.ComponentModel.Design;

using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI.Editors;
using ZENVAREL.ServicesModel.Plugins;

using SimulatedStreams.Streams;

namespace SimulatedStream.Editor
{
	/// <summary>
	/// Creates the virtual stream manager over the application's sources and offers its editor as
	/// a service, which shows Tools > Edit Virtual Sources in the main window.
	/// </summary>
	[Plugin("ZENVAREL.SimulatedStream")]
	public class VirtualStreamManagerInstaller : IComponentInstaller
	{
		public void InstallComponent(IContainer Container, IServiceProvider Services)
		{
			SerialSourceManager ssm = Services.GetService<SerialSourceManager>();
			Services.GetService<IServiceContainer>().AddService(typeof(IVirtualStreamManagerEditor), new VirtualStreamManagerEditorService(ssm, new VirtualStreamManager(ssm)));
		}

		public void RemoveComponent(IContainer Container, IServiceProvider Services)
		{
			Services.GetService<IServiceContainer>().RemoveService(typeof(IVirtualStreamManagerEditor));
		}
	}
}
