/*
 * Declares a registry of visualizer factories, which are added directly or by type, or found in
 * assemblies and in files on search paths; discovery returns its failures as visualizer
 * exceptions, and startup failures are exposed separately.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Reflection;

namespace ZENVAREL.Visualizers.Factory
{
	public interface IVisualizerFactoryManager
	{
		void RegisterServices(IServiceContainer sc);

		void AddVisualizer(IVisualizerFactory Factory);

		void AddVisualizer<TVisualizer>() where TVisualizer : IVisualizerInstance;

		IEnumerable<IVisualizerFactory> Factories { get; }

		IEnumerable<VisualizerException> FindVisualizers(string[] astrSearchPath, string strExtension = "dll");

		IEnumerable<VisualizerException> FindVisualizers(Assembly Source);

		IEnumerable<VisualizerException> InitializationErrors { get; }
	}
}
