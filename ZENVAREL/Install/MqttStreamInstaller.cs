/*
 * Plugs MQTT support into the host. It registers two source types, each with a factory for a fresh
 * source and one taking an existing id, and pairs each source type with an editor shown under a
 * display name.
 */
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.Sources;
using ZENVAREL.SerialEngine.UI.Editors;
using ZENVAREL.ServicesModel;
using ZENVAREL.ServicesModel.Plugins;
using System;

namespace ZENVAREL.Install
{
	[Plugin("ZENVAREL.MQTTStream", Enabled = true)]
	public class MqttStreamInstaller : ISourceInstaller, ISourceEditorInstaller
	{
		void ISourceInstaller.InstallSource(SerialSourceFactory SourceFactory, IServiceProvider OtherServices)
		{
			// The second factory, which takes an id, is the one used when a source must keep an id
			// it already has.
			SourceFactory.RegisterSource(
				SharedMQTTSource.TypeId,
				psf => new SharedMQTTSource(psf),
				(psf, id) => new SharedMQTTSource(psf, id));
			SourceFactory.RegisterSource(
				"MQTT.DeviceNetwork",
				psf => new SharedMQTTDeviceNetworkSource(psf),
				(psf, id) => new SharedMQTTDeviceNetworkSource(psf, id));
		}

		void ISourceEditorInstaller.InstallSourceEditor(SourceEditorManager EditorManager, IServiceProvider OtherServices)
		{
			EditorManager.Add<SharedMQTTSource, ccMQTTClient>("General MQTT client");
			EditorManager.Add<SharedMQTTDeviceNetworkSource, ccMLPDeviceNetworkClient>("MQTT device network");
		}
	}
}
