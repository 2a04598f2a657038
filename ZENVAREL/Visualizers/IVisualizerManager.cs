using ZENVAREL.Content;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// The service that creates, reuses and tracks the visualizer instances of the project.
	/// </summary>
	public interface IVisualizerManager : IContentManager<IVisualizerInstance, IContent>
	{
	}
}
