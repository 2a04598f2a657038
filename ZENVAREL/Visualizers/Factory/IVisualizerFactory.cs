/*
 * Declares a factory that creates visualizer instances from arbitrary parameters and describes
 * them.
 */
using ZENVAREL.Factory;

namespace ZENVAREL.Visualizers.Factory
{
	public interface IVisualizerFactory
	{
		IVisualizerInstance Create(params object[] aParameters);

		VisualizerDescription Description { get; }
	}
}
