namespace ZENVAREL.SerialEngine.UI
	{
	/// <summary>
	/// A tool that selects the channels a visualizer shows.
	/// </summary>
	public interface IChannelSelector
		{
		bool Visible { get; set; }
		}
	}
