/*
 * Declares lookup of visualizer factories by creation id, a Try form that reports success, and
 * choice of a default factory for given content.
 */
using System.Collections.Generic;

namespace ZENVAREL.Visualizers.Factory
{
	public interface IVisualizerFactoryProvider
	{
		IEnumerable<IVisualizerFactory> Factories { get; }

		IVisualizerFactory GetVisualizerFactoryWithCreationId(string strId);

		IVisualizerFactory GetDefaultVisualizerFactoryFor(IContent Content);

		bool TryGetVisualizerFactory(string strId, out IVisualizerFactory Factory);
	}
}
