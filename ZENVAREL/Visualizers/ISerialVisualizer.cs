namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Marks a visualizer that works with a serial source.
	/// </summary>
	public interface ISerialVisualizer
	{
	}
}
