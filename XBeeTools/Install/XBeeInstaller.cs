/*
 * Plugs one visualizer, one serial source type and that source's editor into the host through
 * three hooks that the host calls, and none of them keeps state. The two interface methods are
 * implemented explicitly, so they can be reached only through ISourceInstaller and
 * ISourceEditorInstaller.
 */
using System;
using ZENVAREL.Project;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI.Editors;
using ZENVAREL.SerialEngine.Xbee;
using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.Visualizers.Factory;
using ZENVAREL.Visualizers.Install;

namespace XBeeTools.Install
{
    /// <summary>
    /// Installs the XBee Manager visualizer and the XBee connection it works through, with the
    /// connection's panel in the Connection Manager.
    /// </summary>
    [Plugin("ZENVAREL.XBeeTools")]
    public class XBeeInstaller : VisualizerInstaller, ISourceInstaller, ISourceEditorInstaller
    {
        protected override void SetupVisualizers(IVisualizerFactoryManager FactoryManager, IDataStoreFactory DataStoreFactoryManager, IServiceProvider Services)
        {
            InstallVisualizer<XBeeSeries2Configuration>(FactoryManager);
        }

        void ISourceInstaller.InstallSource(SerialSourceFactory SourceFactory, IServiceProvider OtherServices)
        {
            // Both factories build the same type under SharedXbeePort.TypeId: one takes only pm,
            // the other also takes an id.
            SourceFactory.RegisterSource(SharedXbeePort.TypeId, pm => new SharedXbeePort(pm), (pm, id) => new SharedXbeePort(pm, id));
        }

        void ISourceEditorInstaller.InstallSourceEditor(SourceEditorManager EditorManager, IServiceProvider OtherServices)
        {
            EditorManager.Add<SharedXbeePort, ccXBeePort>(Properties.Resources.DefaultXBeeSourceName);
        }
    }
}
